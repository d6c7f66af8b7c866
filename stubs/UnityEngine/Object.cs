// Stand-in for the Unity engine: objects, components, the scene and its frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal float destroyAt = -1;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Returns only the name; Unity's ToString appends the type in brackets.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			float at = Time.time + Math.Max(t, 0f);
			if (obj.destroyAt < 0 || at < obj.destroyAt) obj.destroyAt = at;
			if (!Engine.pending.Contains(obj)) Engine.pending.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone(go);
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Here the copy's Awake and OnEnable run before position and rotation are set; in
			// Unity they already see the given pose.
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		internal bool selfActive = true;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag is not defined in its tag
		/// list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return !destroyed && selfActive && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		internal bool inScene { get { Transform t = transform; while (t.parentTransform != null) t = t.parentTransform; return !t.gameObject.asset && !destroyed; } }
		internal bool live { get { return inScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = live;
			selfActive = value;
			if (!was && live) Engine.Activate(this);
			else if (was && !live) Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = Attach(type);
			if (live && !(c is Transform)) Engine.Wake(c);
			return c;
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is Transform t)
			{
				Transform old = transform;
				t.parentTransform = old.parentTransform;
				t.children.AddRange(old.children);
				foreach (Transform child in t.children) child.parentTransform = t;
				if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = t;
				t.localPosition = old.localPosition;
				t.localRotation = old.localRotation;
				t.localScale = old.localScale;
				components[0] = t;
				return t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			Component c = GetComponent(typeof(T));
			if (c != null) return (T)(object)c;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName, value == null ? 0 : 1);
				// A message that no component handles is silently skipped; Unity's SendMessage
				// logs an error for it by default.
				if (m == null) continue;
				Engine.Invoke(m, c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts hierarchy paths such as
		/// Parent/Child.
		/// </summary>
		public static GameObject Find(string name) { return Engine.SceneObjects().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject != null && gameObject.live && !destroyed && this is MonoBehaviour m && m.awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.Step(co);
			if (!co.done) Engine.coroutines.Add(co);
			return co;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation { }

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pending = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		/// <summary>
		/// Frame never runs FixedUpdate, physics or collision callbacks, so triggers happen only
		/// through SendMessage.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.Advance(seconds);
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || !Running(b)) continue;
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Running(b)) Call(b, "Update");
			foreach (Coroutine co in coroutines.ToArray()) Step(co);
			coroutines.RemoveAll(co => co.done);
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Running(b)) Call(b, "LateUpdate");
			foreach (Object o in pending.ToArray())
			{
				if (o.destroyAt > Time.time) continue;
				pending.Remove(o);
				Remove(o);
			}
			Input.EndFrame();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			pending.Clear();
			coroutines.Clear();
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Reset();
			Screen.width = 1080;
			Screen.height = 1920;
			Application.loadedLevelName = null;
			Handheld.vibrations = 0;
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.live).ToArray(); }
		static IEnumerable<MonoBehaviour> Behaviours() { return SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray(); }
		static bool Running(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.live; }

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int args = 0)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			MethodInfo m = null;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length != args).FirstOrDefault();
			return methods[(type, name, args)] = m;
		}

		internal static void Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m != null) Invoke(m, c, null);
		}

		internal static void Invoke(MethodInfo m, Component c, object[] args)
		{
			// Rethrowing stops the whole frame; Unity logs an exception from a message and goes on
			// with the other behaviours.
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b) || b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && b.gameObject.live) Call(b, "OnEnable");
		}

		static IEnumerable<GameObject> Hierarchy(GameObject go, bool activeOnly)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				if (!activeOnly || child.gameObject.activeSelf)
					foreach (GameObject g in Hierarchy(child.gameObject, activeOnly)) yield return g;
		}

		internal static void Activate(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go, true).ToArray())
				foreach (Component c in g.components.ToArray()) Wake(c);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go, true).ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b.awoken && b.enabled) Call(b, "OnDisable");
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				if (go.live) Deactivate(go);
				foreach (GameObject g in Hierarchy(go, false).ToArray())
				{
					// OnDestroy is never called here, unlike Unity.
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
					objects.Remove(g);
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b && b.awoken && b.enabled && b.gameObject.live) Call(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static void Step(Coroutine co)
		{
			if (co.done) return;
			if (co.owner.destroyed || !co.owner.gameObject.live) { co.done = true; return; }
			if (co.waitFor is float until)
			{
				if (Time.time < until) return;
			}
			else if (co.waitFor is Coroutine inner && !inner.done) return;
			else if (co.waitFor is int frame && Time.frameCount <= frame) return;
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.waitFor = Time.time + w.seconds;
				else if (y is Coroutine c) co.waitFor = c;
				else co.waitFor = Time.frameCount;
				return;
			}
			co.done = true;
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(c, Remap(f.GetValue(c), map));
			if (copy.live) Activate(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.selfActive = original.activeSelf;
			map[original] = copy;
			foreach (Component c in original.components)
			{
				Component n = c.GetType() == typeof(Transform) ? copy.transform : copy.Attach(c.GetType());
				map[c] = n;
				// Every non-readonly field is copied, private ones too, and lists and other
				// non-Object references stay shared with the original; Unity copies only
				// serialized fields and gives the copy its own serialized lists.
				foreach (FieldInfo f in Fields(c.GetType()))
					if (f.Name != "parentTransform" && f.Name != "children") f.SetValue(n, f.GetValue(c));
				if (n is MonoBehaviour b) { b.awoken = false; b.started = false; }
			}
			if (parent != null) copy.transform.SetParent(parent, false);
			else { copy.transform.position = original.transform.position; copy.transform.rotation = original.transform.rotation; }
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != null && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) yield return f;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
