// Stand-in for Unity's Object and GameObject (the engine is not rebuilt here): names, components,
// Instantiate copying a whole hierarchy, Destroy at the end of the frame, and Unity's null for a
// destroyed object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string mName = string.Empty;
		internal bool mbDestroyed;
		internal bool mbDestroying;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here: a component throws an InvalidCastException,
			// while Unity copies that component's game object and returns the copied component.
			GameObject copy = GameObject.Clone((GameObject)original);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		private static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.mbDestroyed;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		private readonly Transform mTransform = new Transform();
		private bool mbActive = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			mTransform.mGameObject = this;
			Engine.mObjects.Add(this);
		}

		public Transform transform { get { return mTransform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal bool activeInHierarchy
		{
			get { return mbActive && !mbDestroyed && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		internal bool destroying
		{
			get { return mbDestroying || (mTransform.parent != null && mTransform.parent.gameObject.destroying); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.mGameObject = this;
			mComponents.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			if (mTransform is T transform)
			{
				return transform;
			}
			foreach (Component component in mComponents)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public void SetActive(bool value)
		{
			mbActive = value;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.mObjects)
			{
				// The name is matched as a plain string, so a path such as "Parent/Child", which
				// Unity resolves through the hierarchy, is not followed here.
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		// Copies the hierarchy, then each component field by field: a field that points into the
		// original hierarchy points at the copy, materials are copied, other references stay.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component source && !(source is Transform))
				{
					CopyFields(source, (Component)pair.Value, map);
				}
			}
			return copy;
		}

		private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.mbActive = original.mbActive;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component component in original.mComponents)
			{
				Component added = (Component)Activator.CreateInstance(component.GetType());
				added.mGameObject = copy;
				copy.mComponents.Add(added);
				map[component] = added;
			}
			foreach (Transform child in original.transform)
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// The engine's own components copy all their state; a script copies its public fields, as
		// Unity copies what it serializes (delegates are not).
		private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				bool engineType = type.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unlike Unity, a private script field marked SerializeField is not copied,
					// and a public one marked NonSerialized is.
					if ((engineType || field.IsPublic) && !typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsInitOnly)
					{
						field.SetValue(copy, Remap(field.GetValue(source), map));
					}
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			// Unity leaves a cloned material reference pointing at the same material, but here
			// each one is copied.
			if (value is Material material)
			{
				return material.Copy();
			}
			if (value is Object obj && map.TryGetValue(obj, out Object copy))
			{
				return copy;
			}
			if (value is Object[] array)
			{
				Object[] copies = (Object[])array.Clone();
				for (int i = 0; i < copies.Length; i++)
				{
					copies[i] = (Object)Remap(copies[i], map);
				}
				return copies;
			}
			return value;
		}
	}
}
