// Stand-in for the Unity engine, written for this project: immediate-mode GUI controls. The
// controls drawn in a frame are kept for the host to print; a button the host pressed returns
// true in the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		internal static readonly List<string> s_drawn = new List<string>();
		internal static string s_pressed;

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			s_drawn.Add("[" + text + "]");
			if (text == s_pressed)
			{
				s_pressed = null;
				return true;
			}
			return false;
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			s_drawn.Add(text);
		}

		public static void Box(string text, params GUILayoutOption[] options)
		{
			s_drawn.Add("|" + text + "|");
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static void EndVertical()
		{
		}
	}
}
