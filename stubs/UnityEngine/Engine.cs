// Stand-in for the Unity engine: the player's inner loop (scene list, messages by reflection, frame order, destroy, clone, level load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> pending = new List<Component>();
		static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static readonly Dictionary<string, int> levelIndex = new Dictionary<string, int>();
		static bool loadPending;
		static string nextName;
		static int nextIndex;
		internal static AsyncOperation nextOp;
		internal static bool inFrame;
		static double fixedAccum;

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		internal static void Clear()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); pending.Clear(); toDestroy.Clear(); invokes.Clear(); coroutines.Clear(); levelIndex.Clear();
			loadPending = false; nextOp = null; inFrame = false; fixedAccum = 0;
		}

		// ---- messages ----

		/// <summary>Calls a message (any access level, inherited too); an exception is logged, as Unity does, and the loop goes on.</summary>
		internal static object Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name, arg != null);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(c.GetType().Name + "." + name, e.InnerException); }
			catch (ArgumentException e) { Report(c.GetType().Name + "." + name, e); }
			return null;
		}

		internal static void Report(string where, Exception e)
		{
			Host.Write("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
			Console.WriteLine(string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(3)));
		}

		internal static MethodInfo Find(Type type, string name, bool withArg)
		{
			MethodInfo[] found;
			if (!methods.TryGetValue((type, name), out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
				methods[(type, name)] = found = list.ToArray();
			}
			return found.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? found.FirstOrDefault();
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
			{
				t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
					.FirstOrDefault(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
				if (t != null) types[name] = t;
			}
			return t;
		}

		// ---- life cycle ----

		static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToArray())
				foreach (GameObject d in Tree(c.gameObject)) yield return d;
		}

		static bool InScene(GameObject g) { return !g.isAsset && !g.destroyed; }

		/// <summary>A component was added: during play it wakes at once, otherwise at the next frame's start (as a loaded scene).</summary>
		internal static void Added(Component c)
		{
			if (!InScene(c.gameObject)) return;
			if (inFrame && c.gameObject.activeInHierarchy) Wake(c);
			else pending.Add(c);
		}

		static void Wake(Component c)
		{
			pending.Remove(c);
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Call(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void Activated(GameObject g)
		{
			if (!InScene(g)) return;
			foreach (GameObject d in Tree(g).Where(x => x.activeInHierarchy).ToArray())
				foreach (Component c in d.components.ToArray())
				{
					if (!c.awoken) { if (inFrame) Wake(c); else if (!pending.Contains(c)) pending.Add(c); }
					else if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable");
				}
		}

		internal static void Deactivated(GameObject g)
		{
			HashSet<GameObject> tree = new HashSet<GameObject>(Tree(g));
			coroutines.RemoveAll(r => tree.Contains(r.owner.gameObject));
		}

		internal static void MarkAsset(GameObject g)
		{
			foreach (GameObject d in Tree(g))
			{
				d.isAsset = true;
				objects.Remove(d);
				pending.RemoveAll(c => c.gameObject == d);
			}
		}

		internal static void Destroy(Object o)
		{
			if (!toDestroy.Contains(o)) toDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			Component comp = o as Component;
			if (comp != null)
			{
				// Destroying a Transform is silently ignored in this stub, while Unity refuses it
				// too but logs an error.
				if (comp is Transform) return;
				// Only OnDestroy is sent when a component or object is destroyed here, with no
				// OnDisable before it as Unity sends to enabled scripts.
				if (comp.awoken) Call(comp, "OnDestroy");
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				Forget(c => c == comp);
				return;
			}
			GameObject g = (GameObject)o;
			GameObject[] tree = Tree(g).ToArray();
			foreach (GameObject d in tree)
				foreach (Component c in d.components.ToArray())
					if (c.awoken && !c.destroyed) Call(c, "OnDestroy");
			Transform p = g.transform.parent;
			if (p != null) p.children.Remove(g.transform);
			foreach (GameObject d in tree)
			{
				d.destroyed = true;
				foreach (Component c in d.components) c.destroyed = true;
				objects.Remove(d);
			}
			Forget(c => c.destroyed);
		}

		static void Forget(Func<Component, bool> gone)
		{
			invokes.RemoveAll(i => gone(i.target));
			coroutines.RemoveAll(r => gone(r.owner));
			pending.RemoveAll(c => gone(c));
		}

		// ---- the frame ----

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && m.awoken && m.enabled && !m.destroyed && g.activeInHierarchy) yield return m;
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in Running()) if (m.started) Call(m, message);
		}

		internal static void Frame(float dt)
		{
			if (inFrame) return;
			inFrame = true;
			try
			{
				Time.Advance(dt);
				Input.BeginFrame();
				foreach (Component c in pending.ToArray())
					if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
				foreach (MonoBehaviour m in Running())
				{
					if (m.started) continue;
					m.started = true;
					IEnumerator routine = Call(m, "Start") as IEnumerator;
					if (routine != null) m.StartCoroutine(routine);
				}
				fixedAccum += Time.deltaTime;
				float delta = Time.deltaTime;
				// Catch-up is capped at 50 FixedUpdate calls a frame in this stub, while Unity
				// limits a long frame through Time.maximumDeltaTime.
				for (int n = 0; fixedAccum >= Time.fixedDeltaTime - 1e-6 && Time.fixedDeltaTime > 0 && n < 50; n++)
				{
					fixedAccum -= Time.fixedDeltaTime;
					Time.deltaTime = Time.fixedDeltaTime;
					Broadcast("FixedUpdate");
				}
				Time.deltaTime = delta;
				Broadcast("Update");
				RunInvokes();
				RunCoroutines();
				Host.RaiseTick();
				Broadcast("LateUpdate");
				Broadcast("OnGUI");
				EndOfFrame();
			}
			finally
			{
				Input.EndFrame();
				inFrame = false;
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.due > Time.now + 1e-5) continue;
				if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
				MethodInfo m = Find(i.target.GetType(), i.method, false);
				if (m == null) Debug.Log("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.target, i.method);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine r in coroutines.ToArray())
				if (coroutines.Contains(r) && r.ready()) r.Step();
			coroutines.RemoveAll(r => r.done);
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (!loadPending) return;
			string name = nextName;
			int index = nextIndex;
			AsyncOperation op = nextOp;
			loadPending = false; nextOp = null;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(g);
			Host.LoadedLevels.Add(name ?? index.ToString());
			// The name of an index (or the index of a name) is known once StartScene has paired them.
			if (name == null) name = levelIndex.Where(p => p.Value == index).Select(p => p.Key).FirstOrDefault() ?? index.ToString();
			else if (!levelIndex.TryGetValue(name, out index)) index = -1;
			Application.SetLevel(name, index);
			if (op != null) op.isDone = true;
			inFrame = false;
			try { if (Host.BuildScene != null) Host.BuildScene(name, index); }
			finally { inFrame = true; }
		}

		/// <summary>A level load (by name, or by index when name is null) that takes effect at the end of the frame.</summary>
		internal static void RequestLevel(string name, int index, AsyncOperation op)
		{
			loadPending = true; nextName = name; nextIndex = index; nextOp = op;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Any other Object, such as a Material, comes back as the same instance here, unlike
			// Unity, which returns a new copy.
			if (src == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component[]> made = new List<Component[]>();
			GameObject copy = CloneTree(src, null, map, made);
			copy.name = src.name + "(Clone)";
			foreach (Component[] pair in made)
			{
				Component from = pair[0], c = pair[1];
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(c, Remap(f.GetValue(from), map));
				c.Cloned(from);
			}
			Transform tr = copy.transform;
			tr.position = position ?? src.transform.position;
			tr.rotation = rotation ?? src.transform.rotation;
			foreach (GameObject g in Tree(copy).ToArray())
				foreach (Component c in g.components.ToArray())
					if (!(c is Transform)) Added(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component[]> made)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer;
			if (src.transform.GetType() != typeof(Transform)) g.AddComponent(src.transform.GetType());
			if (!src.activeSelf) g.SetActive(false);
			Transform t = g.transform, st = src.transform;
			t.localPos = st.localPos; t.localRot = st.localRot; t.scale = st.scale;
			if (parent != null) { t.parentTr = parent; parent.children.Add(t); }
			map[src] = g; map[st] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(d);
				map[c] = d;
				made.Add(new[] { c, d });
			}
			foreach (Transform child in st.children) CloneTree(child.gameObject, t, map, made);
			return g;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null && a.Rank == 1)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}
}
