// Stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
// Plain and deterministic; only the members the game's scripts call, plus what World needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		string _name;
		internal bool destroyed;
		internal int id = ++count;
		static int count;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object CloneRaw() { Object o = (Object)MemberwiseClone(); o.id = ++count; return o; }

		public static Object Instantiate(Object original) { return World.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return World.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)World.Clone(original, null, null); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj != null) World.DestroyLater(obj, t); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return World.Live(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return World.Live(typeof(T)).Cast<T>().ToArray(); }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelf_ = true, keep, prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; internal set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, bool ui) {
			this.name = name;
			transform = ui ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			World.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy { get { return !destroyed && !prefab && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) {
			if (activeSelf_ == value) return;
			activeSelf_ = value;
			if (value) World.Wake(this);
		}
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			World.Added(c);
			return c;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children) {
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>Finds an active object by name, or by a path of names such as "Cassa/Cube".</summary>
		public static GameObject Find(string name) {
			string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in World.objects.ToList()) {
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return World.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		/// <summary>Called on the copy after Instantiate, before references are pointed at the copies.</summary>
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { World.invokes.Add(new World.Pending { owner = this, method = methodName, due = Time.time + time, frame = World.frame }); }
		public bool IsInvoking(string methodName) { return World.invokes.Any(p => p.owner == this && p.method == methodName); }
		public void CancelInvoke(string methodName) { World.invokes.RemoveAll(p => p.owner == this && p.method == methodName); }
		public void CancelInvoke() { World.invokes.RemoveAll(p => p.owner == this); }
		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 world = position;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = world;
			}
		}
		/// <summary>Sets the parent and keeps the local position, as the scene builder places children.</summary>
		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 local = localPosition;
			parent = p;
			if (!worldPositionStays) localPosition = local;
		}
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>Finds a child by name or path, inactive children included.</summary>
		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		internal override void OnCloned() { children = new List<Transform>(); _parent = null; }
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}
}
