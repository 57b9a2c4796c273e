// Stand-in for the Unity engine's loop and services (Unity is not rebuilt here): frames that call
// each script's Start and Update, trigger contacts, end-of-frame Destroy, scenes for
// Application.LoadLevel, Time, Debug, PlayerPrefs, Input and Physics.Raycast.
// Engine is the stand-in's own: the few calls a host makes to register and load a scene and run a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> mObjects = new List<GameObject>();
		private static readonly List<Object> mDestroyed = new List<Object>();
		private static readonly Dictionary<string, Action> mScenes = new Dictionary<string, Action>();
		private static HashSet<(Collider, Collider)> mContacts = new HashSet<(Collider, Collider)>();
		private static string mLevelToLoad;

		public static void RegisterScene(string name, Action build)
		{
			mScenes[name] = build;
		}

		// Ends every scene object and builds the named scene.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in mObjects.ToArray())
			{
				Kill(go);
			}
			mDestroyed.Clear();
			mContacts.Clear();
			mLevelToLoad = null;
			mScenes[name]();
		}

		// Takes a hierarchy out of the scene: a prefab is not updated, found, hit or touched.
		public static GameObject Prefab(GameObject go)
		{
			mObjects.Remove(go);
			foreach (Transform child in go.transform)
			{
				Prefab(child.gameObject);
			}
			return go;
		}

		// The scene objects that are active, in the order they were made.
		public static List<GameObject> Objects()
		{
			return mObjects.FindAll(go => go.activeInHierarchy);
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime;
			Input.NextFrame();
			GameObject[] objects = mObjects.ToArray();
			// First the Start of each script not yet started, then the Update of each started one.
			foreach (bool starting in new[] { true, false })
			{
				foreach (GameObject go in objects)
				{
					foreach (Component component in go.mComponents.ToArray())
					{
						if (component is MonoBehaviour script && go.activeInHierarchy && !go.destroying && !script.mbDestroying && script.mbStarted != starting)
						{
							script.mbStarted = true;
							script.SendMessage(starting ? "Start" : "Update");
						}
					}
				}
			}
			Triggers();
			foreach (Object obj in mDestroyed.ToArray())
			{
				Kill(obj);
			}
			mDestroyed.Clear();
			if (mLevelToLoad != null)
			{
				LoadScene(mLevelToLoad);
			}
		}

		// An object being destroyed is still there until the frame ends, but its scripts are not run again.
		internal static void Destroy(Object obj)
		{
			obj.mbDestroying = true;
			mDestroyed.Add(obj);
		}

		internal static void LoadLevel(string name)
		{
			mLevelToLoad = name;
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in mObjects.ToArray())
			{
				Collider collider = go.collider;
				if (collider != null && collider.enabled && go.activeInHierarchy)
				{
					yield return collider;
				}
			}
		}

		// OnTriggerEnter goes to both objects when two colliders, one a trigger, start to overlap.
		private static void Triggers()
		{
			HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
			List<Collider> colliders = new List<Collider>(Colliders());
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && Overlap(a.transform, b.transform))
					{
						contacts.Add((a, b));
						if (!mContacts.Contains((a, b)))
						{
							SendTrigger(a, b);
							SendTrigger(b, a);
						}
					}
				}
			}
			mContacts = contacts;
		}

		// A collider switched off by an earlier message of the frame gets no more.
		private static void SendTrigger(Collider self, Collider other)
		{
			foreach (Component component in self.gameObject.mComponents.ToArray())
			{
				if (component is MonoBehaviour script && self.enabled && other.enabled && self.gameObject.activeInHierarchy)
				{
					script.SendMessage("OnTriggerEnter", other);
				}
			}
		}

		private static bool Overlap(Transform a, Transform b)
		{
			return Mathf.Abs(a.position.x - b.position.x) < (a.localScale.x + b.localScale.x) / 2f
				&& Mathf.Abs(a.position.y - b.position.y) < (a.localScale.y + b.localScale.y) / 2f;
		}

		private static void Kill(Object obj)
		{
			if (obj.mbDestroyed)
			{
				return;
			}
			if (obj is Component component)
			{
				component.mbDestroyed = true;
				component.gameObject.mComponents.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform)
			{
				Kill(child.gameObject);
			}
			go.transform.parent = null;
			go.mbDestroyed = true;
			go.transform.mbDestroyed = true;
			foreach (Component each in go.mComponents)
			{
				each.mbDestroyed = true;
			}
			mObjects.Remove(go);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}
	}

	// Kept for the whole process; an unset key reads 0 or "".
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> mPrefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { mPrefs[key] = value; }
		public static void SetFloat(string key, float value) { mPrefs[key] = value; }
		public static void SetString(string key, string value) { mPrefs[key] = value; }
		public static int GetInt(string key) { return mPrefs.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static float GetFloat(string key) { return mPrefs.TryGetValue(key, out object value) && value is float f ? f : 0f; }
		public static string GetString(string key) { return mPrefs.TryGetValue(key, out object value) && value is string s ? s : string.Empty; }
		public static void DeleteAll() { mPrefs.Clear(); }
	}

	public enum TouchPhase
	{
		Began,
		Ended
	}

	public enum KeyCode
	{
		Escape
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets the pointer and the keys each frame; the down and up edges are taken at each frame's start.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static bool escapeKey;
		private static bool mbMouseDown, mbMouseUp, mbEscapeDown, mbLastMouse, mbLastEscape;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return mbMouseDown; }
		public static bool GetMouseButtonUp(int button) { return mbMouseUp; }
		public static bool GetKeyDown(KeyCode key) { return mbEscapeDown; }

		internal static void NextFrame()
		{
			mbMouseDown = mouseButton && !mbLastMouse;
			mbMouseUp = !mouseButton && mbLastMouse;
			mbEscapeDown = escapeKey && !mbLastEscape;
			mbLastMouse = mouseButton;
			mbLastEscape = escapeKey;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest active, enabled collider under the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float nearest = distance;
			foreach (Collider collider in Engine.Colliders())
			{
				Vector3 position = collider.transform.position;
				Vector3 size = collider.transform.localScale;
				float along = position.z - ray.origin.z;
				if (along >= 0f && along <= nearest && Mathf.Abs(position.x - ray.origin.x) <= size.x / 2f && Mathf.Abs(position.y - ray.origin.y) <= size.y / 2f)
				{
					nearest = along;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}
}
