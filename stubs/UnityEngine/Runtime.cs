// Stand-in for the Unity engine, written for this project: time, input, screen, application,
// player prefs and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		D = 100,
		W = 119
	}

	public static class Input
	{
		internal static KeyCode s_key;
		internal static bool s_pointerDown;

		// A key the host pressed is down and up in the one frame that follows.
		public static bool GetKeyDown(KeyCode key)
		{
			return key == s_key;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == s_key;
		}

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && s_pointerDown;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 in this stub, where Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static string loadedLevelName
		{
			get { return Engine.s_level < 0 ? "" : Engine.s_scenes[Engine.s_level].Key; }
		}

		public static int loadedLevel
		{
			get { return Engine.s_level; }
		}

		// The load takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			int index = Engine.s_scenes.FindIndex(s => s.Key == name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' is not in the build.");
				return;
			}
			Engine.s_pendingLoad = index;
		}

		public static void LoadLevel(int index)
		{
			Engine.s_pendingLoad = index;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.s_quit = true;
		}

		/// <summary>
		/// Only logs the URL in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	/// <summary>
	/// Kept in memory only in this stub, while Unity saves them to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return s_values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object value;
			return s_values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			s_values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void Log(object message, Object context)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogError(object message, Object context)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
