// Stand-in for the engine's player loop. The host registers a builder for each scene, loads one
// and calls Frame(); each frame runs Start, FixedUpdate, the physics step, Update, due Invokes and
// coroutines, then the destroys and a pending scene load, in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static List<Invocation> invokes = new List<Invocation>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int building;
		static string pendingScene;
		static bool inCoroutinePhase;

		class Invocation { public MonoBehaviour target; public string method; public float at; public float repeat; }

		public static string sceneName { get; private set; }
		public static int frameCount { get; private set; }
		public static bool quitRequested { get; internal set; }

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		// Ends every object and resets time, input and physics: a fresh start for the host or a test.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); destroys.Clear(); invokes.Clear();
			pendingScene = null; sceneName = null; quitRequested = false; frameCount = 0;
			Time.time = 0; Time.timeScale = 1;
			Input.Clear();
			Physics2D.Reset();
		}

		internal static IEnumerable<GameObject> Objects() { return objects.ToArray(); }
		public static List<GameObject> Roots() { return objects.FindAll(go => go.transform.parent == null); }
		internal static void Register(GameObject go) { objects.Add(go); }

		// Makes an object and its children an asset, as a prefab is: outside every scene, never
		// woken, found or destroyed by a scene load; Instantiate copies it into the scene.
		public static GameObject AsPrefab(GameObject go)
		{
			Walk(go, g => objects.Remove(g));
			return go;
		}

		// Loads a scene at once: the frame loop does this at the end of a frame after LoadLevel.
		public static void LoadScene(string name)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep && !go.destroyed) DestroyNow(go);
			sceneName = name;
			building++;
			try { builder(); }
			finally { building--; }
			foreach (GameObject go in objects.ToArray()) if (go.activeInHierarchy) Activate(go);
		}
		internal static void RequestScene(string name) { pendingScene = name; }

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Running()) if (!mb.started) CallStart(mb);
			foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "FixedUpdate");
			Physics2D.Step(Time.fixedDeltaTime);
			foreach (MonoBehaviour mb in Running())
			{
				if (!mb.started) CallStart(mb);
				if (mb.isEnabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			}
			foreach (MonoBehaviour mb in Running()) Call(mb, "LateUpdate");
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.at > Time.time || !invokes.Contains(inv)) continue;
				if (inv.repeat >= 0) inv.at += Math.Max(inv.repeat, 0.0001f); else invokes.Remove(inv);
				if (!inv.target.destroyed) Call(inv.target, inv.method);
			}
			inCoroutinePhase = true;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					foreach (Coroutine co in mb.coroutines.ToArray())
						if (mb.coroutines.Contains(co) && Due(co) && !Step(mb, co)) mb.coroutines.Remove(co);
				}
			}
			inCoroutinePhase = false;
			foreach (var d in destroys.ToArray())
				if (d.at <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
			Input.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		public static void Quit()
		{
			foreach (MonoBehaviour mb in Running()) Call(mb, "OnApplicationQuit");
			quitRequested = true;
		}

		// The scripts on active objects, enabled and not being destroyed, in order.
		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy || Pending(go)) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.isEnabled && mb.awoken && !mb.destroyed) list.Add(mb);
				}
			}
			return list;
		}
		static bool Pending(GameObject go)
		{
			foreach (var d in destroys) if (ReferenceEquals(d.obj, go) || ReferenceEquals(d.obj, go.transform.root.gameObject)) return true;
			return false;
		}

		static void CallStart(MonoBehaviour mb)
		{
			if (!mb.isEnabled || !mb.gameObject.activeInHierarchy || mb.started) return;
			mb.started = true;
			object r = Call(mb, "Start");
			if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
		}

		// ---- life cycle --------------------------------------------------------------------------
		internal static List<GameObject> ActiveTree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			Walk(root, go => { if (go.activeInHierarchy) list.Add(go); });
			return list;
		}
		static void Walk(GameObject go, Action<GameObject> action)
		{
			action(go);
			foreach (Transform t in go.transform.children.ToArray()) Walk(t.gameObject, action);
		}

		internal static void ActivationChanged(GameObject root, List<GameObject> before)
		{
			if (building > 0) return;
			Walk(root, go =>
			{
				bool was = before.Contains(go), now = go.activeInHierarchy;
				if (now && !was) Activate(go);
				else if (was && !now) Deactivate(go);
			});
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || !go.activeInHierarchy) continue;
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				if (mb.isEnabled && !mb.onEnableCalled && go.activeInHierarchy && !mb.destroyed) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
			}
		}
		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				mb.coroutines.Clear();
				if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || building > 0 || !mb.gameObject.activeInHierarchy || !mb.awoken) return;
			if (mb.isEnabled && !mb.onEnableCalled) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
			else if (!mb.isEnabled && mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
		}

		internal static void ComponentAdded(Component c)
		{
			if (building == 0 && c is MonoBehaviour && c.gameObject.activeInHierarchy) Activate(c.gameObject);
		}

		// ---- destroy -----------------------------------------------------------------------------
		internal static void Destroy(Object o, float delay)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			destroys.Add((o, Time.time + delay));
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
					if (mb.awoken) Call(mb, "OnDestroy");
					invokes.RemoveAll(i => i.target == mb);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (go.activeInHierarchy) Walk(go, Deactivate);
			Walk(go, g =>
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken) Call(mb, "OnDestroy");
					if (mb != null) invokes.RemoveAll(i => i.target == mb);
					c.destroyed = true;
				}
				g.destroyed = true;
				objects.Remove(g);
			});
			Transform p = go.transform.parentT;
			if (p != null) p.children.Remove(go.transform);
		}

		// ---- messages ----------------------------------------------------------------------------
		internal static MethodInfo FindMethod(Type t, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((t, name), out m)) return m;
			for (Type ty = t; ty != null && m == null; ty = ty.BaseType)
				foreach (MethodInfo mi in ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length < m.GetParameters().Length)) m = mi;
			methods[(t, name)] = m;
			return m;
		}

		static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return null;
			return Invoke(mb, m, null);
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args = new object[] { value != null && pt.IsInstanceOfType(value) ? value : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		// SendMessage: every script on the object with a method of that name, with the value when
		// the method takes one. Messages do not reach inactive objects.
		internal static bool Deliver(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				MethodInfo m = null;
				if (value != null)
					for (Type ty = mb.GetType(); ty != null && m == null; ty = ty.BaseType)
						foreach (MethodInfo mi in ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (mi.Name == name && mi.GetParameters().Length == 1 && mi.GetParameters()[0].ParameterType.IsInstanceOfType(value)) { m = mi; break; }
				if (m == null) m = FindMethod(mb.GetType(), name);
				if (m == null) continue;
				found = true;
				Invoke(mb, m, value);
			}
			return found;
		}

		// ---- invoke and coroutines ---------------------------------------------------------------
		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { target = mb, method = method, at = Time.time + delay, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.target == mb && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			return invokes.Exists(i => i.target == mb && i.method == method);
		}

		// The frame from which each waiting coroutine runs on.
		static Dictionary<Coroutine, int> waits = new Dictionary<Coroutine, int>();

		static bool Due(Coroutine co)
		{
			int frame;
			return !waits.TryGetValue(co, out frame) || frameCount >= frame;
		}

		// Runs a coroutine to its next yield; false once it has ended.
		internal static bool Step(MonoBehaviour mb, Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (TargetInvocationException e) { throw e.InnerException; }
			if (!more) { waits.Remove(co); return false; }
			// The end of this frame's coroutine phase, or else the next frame.
			waits[co] = co.routine.Current is WaitForEndOfFrame && !inCoroutinePhase ? frameCount : frameCount + 1;
			return true;
		}

		// ---- instantiate -------------------------------------------------------------------------
		internal static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (building == 0 && copy.activeInHierarchy) foreach (GameObject g in ActiveTree(copy)) Activate(g);
			return original is GameObject ? copy : map[original];
		}
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Placed before its scripts wake, as the engine does.
			building++;
			Object copy;
			try { copy = Instantiate(original); }
			finally { building--; }
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.localPosition = position;
			go.transform.localRotation = rotation;
			if (building == 0 && go.activeInHierarchy) foreach (GameObject g in ActiveTree(go)) Activate(g);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(src.name, true);
			map[src] = copy;
			copy.active = src.active;
			copy.tag = src.tag;
			copy.layer = src.layer;
			foreach (Component c in src.components)
			{
				Component cc = copy.AddComponentInternal(c.GetType());
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.parentT = copy.transform;
				copy.transform.children.Add(cc.transform);
			}
			return copy;
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		// The engine's own components copy all their state; scripts copy the fields that the
		// engine serializes (public or [SerializeField], not [NonSerialized]).
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				bool engineType = t.Assembly == engineAssembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(Transform) && (f.Name == "parentT" || f.Name == "children")) continue;
					if (!engineType && ((f.Attributes & FieldAttributes.NotSerialized) != 0 || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null))) continue;
					if (f.IsInitOnly || f.IsLiteral) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v, copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in src) copy.Add(Remap(e, map));
				return copy;
			}
			return v;
		}
	}
}
