// Stands in for Unity's GameObject: name, active state, components, Find by path, messages.
// A template built by Resources.Load is a prefab: never active in the hierarchy, not found by Find; Instantiate clones it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A global list holds every GameObject built, and All filters out destroyed and prefab objects
	/// for the Find methods and scene unloading. Activity is derived by walking the Transform
	/// parent chain. SetActive records the subtree's previous activity, so Lifecycle wakes or
	/// disables only the objects whose activeInHierarchy actually flipped. AddComponent first adds
	/// any RequireComponent types still missing, then creates, attaches and registers the new
	/// component through Lifecycle. Component lookups skip components marked destroyed.
	/// </summary>
	public sealed class GameObject : Object
	{
		static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isPrefab;
		internal bool dontDestroy;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, null) { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			all.Add(this);
			tr = new Transform();
			tr.Attach(this);
			components.Add(tr);
			if (types != null) foreach (Type t in types) AddComponent(t);
		}

		internal static List<GameObject> All() { return all.FindAll(g => !g.destroyed && !g.isPrefab && !g.tr.InPrefab()); }

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is stored as the layer here; Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is stored and compared as a tag here, whereas Unity throws for a tag not
		/// defined in its Tag Manager.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool isStatic { get; set; }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t != null; t = t.parentT)
					if (!t.gameObject.activeSelfFlag || t.gameObject.isPrefab || t.gameObject.destroyed) return false;
				return true;
			}
		}
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			List<GameObject> sub = Subtree();
			List<bool> before = sub.ConvertAll(g => g.activeInHierarchy);
			activeSelfFlag = value;
			Lifecycle.ActivationChanged(sub, before);
		}
		public void SetActiveRecursively(bool value)
		{
			foreach (GameObject g in Subtree()) g.SetActive(value);
		}

		internal List<GameObject> Subtree()
		{
			List<GameObject> list = new List<GameObject>();
			Collect(tr, list);
			return list;
		}
		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Collect(c, list);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Lookup.FindType(className)); }
		public Component AddComponent(Type type)
		{
			if (type == null) return null;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			Component c = Lifecycle.Create(type);
			c.Attach(this);
			components.Add(c);
			Lifecycle.Added(c);
			return c;
		}
		internal Component AddComponentNoAwake(Type type)
		{
			Component c = Lifecycle.Create(type);
			c.Attach(this);
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (!c.destroyed && c is T t) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && Lookup.IsNamed(c.GetType(), type)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Collect<T>(false, true, false).ToArray(); }
		public Component[] GetComponents(Type type) { return Array.ConvertAll(GetComponents<Component>(), c => c).Where(type); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			foreach (T c in Collect<T>(true, includeInactive, true)) return c;
			return default(T);
		}
		public Component GetComponentInChildren(Type type)
		{
			foreach (Component c in Collect<Component>(true, false, true)) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive, false).ToArray(); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Collect<Component>(true, includeInactive, false).ToArray().Where(type); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parentT)
				if (t.gameObject.activeInHierarchy) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			for (Transform t = tr; t != null; t = t.parentT)
				if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}

		internal List<T> Collect<T>(bool children, bool includeInactive, bool first)
		{
			List<T> list = new List<T>();
			CollectInto(this, list, children, includeInactive, first);
			return list;
		}
		static void CollectInto<T>(GameObject go, List<T> list, bool children, bool includeInactive, bool first)
		{
			if (!includeInactive && children && !go.activeInHierarchy) return;
			foreach (Component c in go.components)
			{
				if (!c.destroyed && c is T t) { list.Add(t); if (first) return; }
			}
			if (!children) return;
			foreach (Transform ch in go.tr.children.ToArray())
			{
				CollectInto(ch.gameObject, list, true, includeInactive, first);
				if (first && list.Count > 0) return;
			}
		}

		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options); }
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject g in Subtree())
				if (g.activeInHierarchy) any |= Messages.Send(g, methodName, parameter, parameter != null, SendMessageOptions.DontRequireReceiver);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			for (Transform t = tr; t != null; t = t.parentT) any |= Messages.Send(t.gameObject, methodName, value, value != null, SendMessageOptions.DontRequireReceiver);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name.StartsWith("/");
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in All())
			{
				if (!go.activeInHierarchy || go.name != first) continue;
				if (rooted && go.tr.parentT != null) continue;
				if (slash < 0) return go;
				Transform t = go.tr.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in All()) if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) { return All().FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray(); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			bool wasActive = activeInHierarchy;
			// as in Unity, a component's OnDisable and OnDestroy still find the children
			foreach (Component c in components.ToArray()) Lifecycle.Destroying(c, wasActive);
			foreach (Transform c in tr.children.ToArray()) c.gameObject.DestroyNow();
			if (tr.parentT != null) tr.parentT.children.Remove(tr);
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			all.Remove(this);
		}

		internal static void UnloadScene()
		{
			foreach (GameObject go in All())
				if (go.tr.parentT == null && !go.dontDestroy) go.DestroyNow();
		}
	}

	static class ComponentArrays
	{
		public static Component[] Where(this Component[] list, Type type) { return Array.FindAll(list, c => type.IsInstanceOfType(c)); }
	}
}
