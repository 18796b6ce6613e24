// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, coroutines and attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return o != null; }
		public static bool operator ==(Object a, Object b) {
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, t => { t.position = position; t.rotation = rotation; }); }

		// The components of that type on the scene's active objects.
		public static Object[] FindObjectsOfType(Type type) { return StandIn.Live().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!(obj is null)) StandIn.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.now + (double)(decimal)t)); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		internal Object MemberwiseCopy() { return (Object)MemberwiseClone(); }

		// Clones the hierarchy under the original's GameObject; references into it are pointed at the clone's parts.
		// Engine components are copied whole, scripts by their serialized fields (public or [SerializeField]).
		static Object Clone(Object original, Action<Transform> place) {
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var gos = new List<GameObject>();
			CloneObject(root.transform, null, map, gos);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			GameObject clone = (GameObject)map[root];
			clone.name = root.name + "(Clone)";
			Transform ct = clone.transform;
			ct.localPosition = root.transform.position; ct.localRotation = root.transform.rotation; ct.localScale = root.transform.lossyScale;
			if (place != null) place(ct);
			foreach (GameObject go in gos)
				foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) StandIn.Created((MonoBehaviour)c);
			return map[original];
		}
		static void CloneObject(Transform t, Transform parent, Dictionary<Object, Object> map, List<GameObject> gos) {
			GameObject go = t.gameObject, c = new GameObject(go.name);
			c.tag = go.tag; c.activeSelf = go.activeSelf;
			map[go] = c; map[t] = c.transform; gos.Add(c);
			c.transform.parentT = parent;
			if (parent != null) parent.children.Add(c.transform);
			c.transform.localPosition = t.localPosition; c.transform.localRotation = t.localRotation; c.transform.localScale = t.localScale;
			foreach (Component comp in go.components) {
				if (comp is Transform || comp.destroyed) continue;
				Component n = comp.GetType().Assembly == typeof(Object).Assembly ? (Component)comp.MemberwiseCopy() : (Component)Activator.CreateInstance(comp.GetType(), true);
				n.go = c;
				c.components.Add(n);
				map[comp] = n;
			}
			foreach (Transform child in t.children) CloneObject(child, c.transform, map, gos);
		}
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (t == typeof(MonoBehaviour)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField)) && t != typeof(Behaviour)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}
		static object Remap(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if (!(o is null)) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array) {
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(Remap(e, map));
				return l;
			}
			return v;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public Animation animation { get { return go.animation; } }
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting this only stores the flag, so a MonoBehaviour gets no OnEnable or OnDisable
		/// here, unlike Unity, which calls them when enabled changes on an active object.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>
		/// On an inactive object the coroutine ends at once without any message, whereas Unity logs
		/// an error that the coroutine could not be started.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.Resume();
			return c;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool prefab, keep;
		readonly Transform t;
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			t = new Transform();
			t.go = this;
			components.Add(t);
			StandIn.all.Add(this);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (t.parentT is null || t.parentT.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Deactivating only clears activeSelf and sends nothing, unlike Unity, which calls
		/// OnDisable on the enabled behaviours in the hierarchy.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
			if (value) StandIn.Activated(this);
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) StandIn.Created((MonoBehaviour)c);
			return c;
		}

		/// <summary>
		/// The name is compared whole, so a path such as "Parent/Child" finds nothing here, unlike
		/// Unity, which follows such a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return StandIn.Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws a UnityException
		/// for a tag missing from the tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return StandIn.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return StandIn.Live().Where(g => g.tag == tag).ToArray(); }

		// The message to every enabled behaviour of this object (active, not a prefab).
		internal void Send(string method, object arg) {
			if (destroyed || prefab || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) StandIn.Call((MonoBehaviour)c, method, arg);
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double until;
		internal Coroutine waitFor, waiter;
		internal bool done;
		internal int frame;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		// Runs to the next yield that waits: null or another value waits a frame, WWW none.
		internal void Resume() {
			frame = Time.frameCount;
			while (!done) {
				if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return; }
				if (waitFor != null) { if (!waitFor.done) return; waitFor = null; }
				if (Time.now < until - 1e-9) return;
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { StandIn.LogException(e); Finish(); return; }
				if (!more) { stack.Pop(); if (stack.Count == 0) Finish(); continue; }
				object y = top.Current;
				if (y is WaitForSeconds) { until = Time.now + (double)(decimal)((WaitForSeconds)y).seconds; return; }
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				if (y is Coroutine) { waitFor = (Coroutine)y; waitFor.waiter = this; continue; }
				if (y is WWW) continue;
				return;
			}
		}
		// A coroutine that waits on this one goes on in the same frame.
		void Finish() {
			done = true;
			if (waiter != null && !waiter.done) waiter.Resume();
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
