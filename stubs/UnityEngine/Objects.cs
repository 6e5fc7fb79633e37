// Stand-in for the engine's object model: objects, game objects, components, transforms and
// scripts, with the life cycle (Awake, OnEnable/OnDisable, Start, OnDestroy) that Engine drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value ?? ""; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a)) return IsNull(b);
			if (IsNull(b)) return false;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Engine.Destroy(o, 0); }
		public static void Destroy(Object o, float t) { Engine.Destroy(o, t); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Instantiate(original, position, rotation);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponentInternal(typeof(Transform));
			Engine.Register(this);
		}
		internal GameObject(string name, bool register)
		{
			this.name = name;
			if (register) Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> before = Engine.ActiveTree(this);
			active = value;
			Engine.ActivationChanged(this, before);
		}


		internal Component AddComponentInternal(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.owner = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = AddComponentInternal(t);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (!c.destroyed && c is T) return c as T;
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T) list.Add(c as T);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list) where T : class
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.Objects())
			{
				if (go.name != path[path.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = path.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == path[i];
				}
				if (match && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.Objects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return owner.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
		public AudioSource audio { get { return owner.audio; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value); }
		}
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			List<GameObject> before = Engine.ActiveTree(gameObject);
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			position = world;
			Engine.ActivationChanged(gameObject, before);
		}
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : Quaternion.Euler(0, 0, parentT.rotation.angle + localRotation.angle); }
			set { localRotation = parentT == null ? value : Quaternion.Euler(0, 0, value.angle - parentT.rotation.angle); }
		}
		public void Rotate(Vector3 euler) { localRotation = Quaternion.Euler(0, 0, localRotation.angle + euler.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 d) { localPosition = localPosition + d; }

		// Finds a child by name, or by a path of names such as "a/b".
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	public class Coroutine { internal IEnumerator routine; }
	public class WaitForEndOfFrame { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableCalled;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return StartRoutine(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			return StartRoutine((IEnumerator)m.Invoke(this, args));
		}
		Coroutine StartRoutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.routine = routine;
			// Like the engine, the routine runs at once up to its first yield.
			if (Engine.Step(this, c)) coroutines.Add(c);
			return c;
		}
	}
}
