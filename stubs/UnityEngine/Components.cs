// Stand-in for the Unity engine, written for this project: audio, animation, particles and
// rendering components that hold plain values. No sound is played and nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	// A blank placeholder clip with a name and a length.
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public float panLevel = 1;
		public bool ignoreListenerVolume;
		public bool playOnAwake = true;
		internal bool m_playing;

		public bool isPlaying
		{
			get { return m_playing; }
		}

		public void Play()
		{
			m_playing = true;
		}

		public void Stop()
		{
			m_playing = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	// Keeps bools and triggers; with no controller asset no state is ever entered.
	public class Animator : Component
	{
		private readonly Dictionary<string, bool> m_parameters = new Dictionary<string, bool>();

		public static int StringToHash(string name)
		{
			int hash = unchecked((int)2166136261);
			foreach (char c in name)
			{
				hash = unchecked((hash ^ c) * 16777619);
			}
			return hash;
		}

		public void SetTrigger(string name)
		{
			m_parameters[name] = true;
		}

		public void ResetTrigger(string name)
		{
			m_parameters[name] = false;
		}

		public void SetBool(string name, bool value)
		{
			m_parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return m_parameters.TryGetValue(name, out value) && value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}
	}

	public class Animation : Component
	{
		private string m_playing;

		public bool Play(string animation)
		{
			m_playing = animation;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return m_playing == name;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class GUIText : Component
	{
		public Material material = new Material();
	}

	public class Texture2D : Object
	{
	}
}
