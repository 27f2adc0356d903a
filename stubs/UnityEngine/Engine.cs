// Stand-in for the Unity engine, written for this project: the runtime that sends the messages,
// runs the frames, coroutines and invokes, destroys objects and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float FrameTime = 0.02f;

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<GameObject> s_destroyQueue = new List<GameObject>();
		internal static readonly List<Invocation> s_invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<string, Action>> s_scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<Exception> s_exceptions = new List<Exception>();
		internal static readonly List<Routine> s_routines = new List<Routine>();
		private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		internal static bool s_buildingPrefab;
		internal static int s_holdAwake;
		internal static double s_time;
		internal static int s_frame;
		internal static int s_level = -1;
		internal static int s_pendingLoad = -1;
		internal static bool s_quit;

		internal class Invocation
		{
			internal readonly MonoBehaviour m_owner;
			internal readonly string m_method;
			internal double m_time;
			internal readonly float m_rate;

			internal Invocation(MonoBehaviour owner, string method, double time, float rate)
			{
				m_owner = owner;
				m_method = method;
				m_time = time;
				m_rate = rate;
			}
		}

		internal class Routine
		{
			internal MonoBehaviour m_owner;
			internal IEnumerator m_routine;
			internal double m_wake;
			internal int m_frame;
			internal bool m_done;
		}

		internal static Component NewComponent(Type type, GameObject go)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.m_components.Add(c);
			return c;
		}

		// Messages are found by name, public or private, in the class or its bases: the most
		// derived one only.
		private static MethodInfo FindMethod(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			s_methods[key] = found;
			return found;
		}

		internal static void Send(MonoBehaviour mb, string message, object argument = null)
		{
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m == null)
			{
				return;
			}
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		internal static void Report(Exception e)
		{
			s_exceptions.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Send(mb, "Awake");
			}
			if (!mb.m_enabledSent && mb.gameObject.m_live && !mb.m_destroyed)
			{
				mb.m_enabledSent = true;
				Send(mb, "OnEnable");
			}
		}

		private static void Disable(MonoBehaviour mb)
		{
			StopCoroutines(mb);
			if (mb.m_enabledSent)
			{
				mb.m_enabledSent = false;
				Send(mb, "OnDisable");
			}
		}

		// Sends OnEnable or OnDisable to the object and its children whose active-in-hierarchy
		// changed since the engine last looked.
		internal static void Refresh(GameObject go)
		{
			if (go.m_prefab || go.m_destroyed || s_holdAwake > 0)
			{
				return;
			}
			bool active = go.activeInHierarchy;
			if (active != go.m_live)
			{
				SetLive(go, active);
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				Refresh(child.gameObject);
			}
		}

		private static void SetLive(GameObject go, bool active)
		{
			go.m_live = active;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (active)
				{
					Wake(mb);
				}
				else
				{
					Disable(mb);
				}
			}
		}

		// Sends a message to the enabled scripts of a live object.
		internal static void SendAll(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (mb.m_enabledSent)
				{
					Send(mb, message, argument);
				}
			}
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy;
			s_holdAwake++;
			try
			{
				copy = CloneTree(source, null, map);
				foreach (KeyValuePair<object, object> pair in map)
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						Serializer.CopyFields(pair.Key, pair.Value, map);
					}
				}
			}
			finally
			{
				s_holdAwake--;
			}
			copy.name = source.name + "(Clone)";
			copy.transform.m_localPosition = position ?? source.transform.position;
			copy.transform.m_rotation = position.HasValue ? rotation : source.transform.m_rotation;
			Refresh(copy);
			return (Object)map[original];
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.hideFlags = source.hideFlags;
			copy.m_activeSelf = source.m_activeSelf;
			copy.transform.m_localPosition = source.transform.m_localPosition;
			copy.transform.m_rotation = source.transform.m_rotation;
			copy.transform.SetParentLocal(parent);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.m_components)
			{
				if (!(c is Transform))
				{
					map[c] = NewComponent(c.GetType(), copy);
				}
			}
			foreach (Transform child in source.transform.m_children)
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine();
			r.m_owner = owner;
			r.m_routine = routine;
			s_routines.Add(r);
			Step(r);
		}

		private static void Step(Routine r)
		{
			try
			{
				if (!r.m_routine.MoveNext())
				{
					r.m_done = true;
					return;
				}
			}
			catch (Exception e)
			{
				r.m_done = true;
				Report(e);
				return;
			}
			WaitForSeconds wait = r.m_routine.Current as WaitForSeconds;
			r.m_wake = wait == null ? 0 : s_time + wait.m_seconds - 1e-6;
			r.m_frame = s_frame;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine r in s_routines)
			{
				if (ReferenceEquals(r.m_owner, owner))
				{
					r.m_done = true;
				}
			}
		}

		private static void RunRoutines()
		{
			foreach (Routine r in s_routines.ToArray())
			{
				if (!r.m_done && r.m_frame < s_frame && s_time >= r.m_wake)
				{
					Step(r);
				}
			}
			s_routines.RemoveAll(r => r.m_done);
		}

		private static void RunInvokes()
		{
			foreach (Invocation i in s_invokes.ToArray())
			{
				if (i.m_owner.m_destroyed)
				{
					s_invokes.Remove(i);
				}
				else if (s_time + 1e-6 >= i.m_time)
				{
					if (i.m_rate < 0)
					{
						s_invokes.Remove(i);
					}
					i.m_time += i.m_rate;
					Send(i.m_owner, i.m_method);
				}
			}
		}

		// Start comes once, before the first FixedUpdate, Update or OnGUI of that component.
		private static void Each(string message)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				{
					if (!mb.m_enabledSent || !go.m_live || go.m_destroyed)
					{
						continue;
					}
					if (!mb.m_started)
					{
						mb.m_started = true;
						Send(mb, "Start");
					}
					Send(mb, message);
				}
			}
		}

		internal static void Frame()
		{
			s_frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			s_time += Time.deltaTime;
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			RunRoutines();
			RunInvokes();
			Each("LateUpdate");
			GUILayout.s_drawn.Clear();
			Each("OnGUI");
			GUILayout.s_pressed = null;
			ProcessDestroys();
			if (s_pendingLoad >= 0)
			{
				int level = s_pendingLoad;
				s_pendingLoad = -1;
				LoadScene(level, true);
			}
			Input.s_key = KeyCode.None;
		}

		internal static void ProcessDestroys()
		{
			while (s_destroyQueue.Count > 0)
			{
				GameObject go = s_destroyQueue[0];
				s_destroyQueue.RemoveAt(0);
				if (!go.m_destroyed)
				{
					DestroyTree(go);
					go.transform.SetParentLocal(null);
				}
			}
		}

		private static void DestroyTree(GameObject go)
		{
			MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
			foreach (MonoBehaviour mb in behaviours)
			{
				Disable(mb);
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_awoken)
				{
					Send(mb, "OnDestroy");
				}
			}
			go.m_destroyed = true;
			foreach (Component c in go.m_components)
			{
				c.m_destroyed = true;
			}
			s_objects.Remove(go);
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				DestroyTree(child.gameObject);
			}
		}

		// Destroys what is not kept, builds the scene with every Awake held back until all its
		// objects exist, then wakes them in building order.
		internal static void LoadScene(int index, bool notify)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.transform.m_parent == null && !go.m_kept)
				{
					s_destroyQueue.Add(go);
				}
			}
			ProcessDestroys();
			s_level = index;
			int first = s_objects.Count;
			s_holdAwake++;
			try
			{
				s_scenes[index].Value();
			}
			finally
			{
				s_holdAwake--;
			}
			int last = s_objects.Count;
			for (int i = first; i < last; i++)
			{
				GameObject go = s_objects[i];
				if (!go.m_live && !go.m_destroyed && go.activeInHierarchy)
				{
					SetLive(go, true);
				}
			}
			if (notify)
			{
				foreach (GameObject go in s_objects.ToArray())
				{
					SendAll(go, "OnLevelWasLoaded", index);
				}
			}
		}
	}
}
