// Stand-in for the Unity engine: Object, GameObject, Component and Behaviour (the object model).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Unity's null test: false for null and for a destroyed object.</summary>
		public static implicit operator bool(Object exists) { return !IsNull(exists); }
		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			return xn || yn ? xn && yn : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Destroys a GameObject (with its children) or a component at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.Destroy(obj); }

		/// <summary>Keeps the object's root across level loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>Clones a GameObject (or a component's GameObject) with its children, named "X(Clone)".</summary>
		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }

		/// <summary>Components of the given type (or GameObjects) on active objects; the array's element type is that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad, isAsset;
		bool active = true;
		Transform tr;

		public string tag = "Untagged";
		public int layer { get; set; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			tr = new Transform();
			Attach(tr);
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }

		/// <summary>Activates or deactivates; components that become active get Awake/OnEnable (deactivation stops coroutines).</summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy && !was) Engine.Activated(this);
			else if (was && !activeInHierarchy) Engine.Deactivated(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		/// <summary>By class name: the type is looked up by name across the loaded assemblies.</summary>
		public Component GetComponent(string type)
		{
			Type t = Engine.FindType(type);
			return t == null ? null : GetComponent(t);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null) { Debug.Log("AddComponent: no script named " + className); return null; }
			return AddComponent(t);
		}
		/// <summary>Adds a component; during play it gets Awake and OnEnable at once. A RectTransform replaces the Transform.</summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			if (c is Transform)
			{
				Transform old = tr;
				tr = (Transform)c;
				tr.CopyFrom(old);
				components[components.IndexOf(old)] = tr;
				tr.gameObject = this;
				return tr;
			}
			Attach(c);
			Engine.Added(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		/// <summary>Calls the named method (any access level) on every component that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (!c.destroyed) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		/// <summary>Called on a clone's component after its fields were copied from the original's.</summary>
		internal virtual void Cloned(Component original) { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>A disabled behaviour gets no Update; enabling an awoken one calls OnEnable.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (value && awoken && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable");
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
