// Stand-in for the Unity engine: the object model (Object, GameObject, Component, MonoBehaviour).
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's object model: GameObjects register with Engine on creation and keep
	/// their Transform as component 0, equality treats destroyed objects as null, and the Find
	/// methods walk Engine.LiveObjects while skipping objects inactive in the hierarchy.
	/// </summary>
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null && c.owner != null ? c.owner.name : objectName; }
			set { Component c = this as Component; if (c != null && c.owner != null) c.owner.name = value; else objectName = value; }
		}

		public HideFlags hideFlags { get; set; }

		internal virtual bool IsDestroyed { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDestroyed; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare name, whereas Unity adds the type in brackets after it.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Engine.Instantiate(original);
			GameObject go = o as GameObject;
			if (go != null) {
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return o;
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// The whole root is kept even when target sits under a parent, whereas Unity only
			// warns and keeps nothing for objects that are not roots.
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			// Only components are gathered, so asking for GameObject finds nothing, unlike Unity,
			// which returns the game objects themselves.
			foreach (GameObject go in Engine.LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T) found.Add((T)(object)c);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool keepOnLoad;
		internal bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			isAsset = Engine.loadingAsset;
			Attach(new Transform());
			Engine.Register(this);
		}

		/// <summary>
		/// Any string is taken, whereas Unity throws when a tag is not defined.
		/// </summary>
		public string tag { get; set; }

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
					if (!t.owner.active) return false;
				return !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (activeInHierarchy) Engine.AwakeHierarchy(this);
		}

		internal void SetActiveQuiet(bool value) { active = value; }

		public Collider collider { get { return GetComponent<Collider>(); } }

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && !(transform is RectTransform)) {
				Transform old = transform;
				RectTransform rt = new RectTransform { owner = this, localPos = old.localPos, localRot = old.localRot, localScl = old.localScl, parentTransform = old.parentTransform, children = old.children };
				if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rt;
				foreach (Transform child in rt.children) child.parentTransform = rt;
				components[0] = rt;
				return rt;
			}
			Component c = Engine.Create(type);
			Attach(c);
			Engine.Added(c);
			return c;
		}

		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public Component GetComponent(string className)
		{
			Type t = Engine.FindType(className);
			return t == null ? null : GetComponent(t);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed) list.Add((T)c);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			Collect(transform, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, List<T> list) where T : Component
		{
			if (!t.owner.activeInHierarchy) return;
			list.AddRange(t.owner.GetComponents<T>());
			foreach (Transform child in t.children) Collect(child, list);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>The first active object with this name, in creation order.</summary>
		public static GameObject Find(string name)
		{
			// Compares whole names only, whereas Unity also reads a name containing '/' as a path
			// down the hierarchy.
			foreach (GameObject go in Engine.LiveObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			foreach (GameObject go in Engine.LiveObjects())
				if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;
		internal int id = nextId++;
		static int nextId;

		internal override bool IsDestroyed { get { return destroyed || (owner != null && owner.destroyed); } }

		[XmlIgnore] public GameObject gameObject { get { return owner; } }
		[XmlIgnore] public Transform transform { get { return owner.transform; } }
		[XmlIgnore] public string tag { get { return owner.tag; } set { owner.tag = value; } }
		[XmlIgnore] public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		[XmlIgnore] public Light light { get { return GetComponent<Light>(); } }
		[XmlIgnore] public Renderer renderer { get { return GetComponent<Renderer>(); } }
		[XmlIgnore] public Collider collider { get { return GetComponent<Collider>(); } }
		[XmlIgnore] public GUIText guiText { get { return GetComponent<GUIText>(); } }
		[XmlIgnore] public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string className) { return owner.GetComponent(className); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { Engine.CancelTimers(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
