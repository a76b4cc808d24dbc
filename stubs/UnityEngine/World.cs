// Stand-in for the Unity engine's player loop: the one static world of objects, the scenes the host
// registers, the frame (Start, FixedUpdate and physics, Update, animators, Invoke, coroutines,
// delayed Destroy, level loads) and the input the host gives for a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class World {
		internal class Pending { public MonoBehaviour owner; public string method; public double due; public int frame; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public int frame, step; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<string, int> held = new Dictionary<string, int>();
		static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();
		static List<KeyValuePair<TouchPhase, int>> touches = new List<KeyValuePair<TouchPhase, int>>();
		static Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		static List<KeyValuePair<FieldInfo, object>> statics;
		static string nextLevel;
		static int building, step;
		internal static int frame;
		internal static double time, realtime, fixedTime;
		internal static TouchPhase? touch;

		/// <summary>Every line the game printed since the world was cleared.</summary>
		public static List<string> Log = new List<string>();
		/// <summary>Exceptions thrown by the scripts since the world was cleared.</summary>
		public static List<Exception> Errors = new List<Exception>();
		public static Action<string> Output = Console.WriteLine;
		public static bool Quitting;

		/// <summary>Empties the world and puts every static field of the engine and of the given
		/// assemblies back to its first value, so each start begins as a new process would.</summary>
		public static void Clear(params Assembly[] assemblies) {
			if (statics == null) {
				statics = new List<KeyValuePair<FieldInfo, object>>();
				foreach (Type type in assemblies.Concat(new[] { typeof(World).Assembly }).Distinct().SelectMany(a => a.GetTypes())) {
					if (type.IsGenericTypeDefinition || type == typeof(World) || type.DeclaringType == typeof(World)) continue;
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
				}
			} else foreach (var s in statics) s.Key.SetValue(null, Copy(s.Value));
			objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear();
			held.Clear(); pressed.Clear(); down.Clear(); touches.Clear(); Log.Clear(); Errors.Clear();
			nextLevel = null; building = step = frame = 0; time = realtime = fixedTime = 0; touch = null;
			Output = Console.WriteLine; Quitting = false;
		}
		static object Copy(object v) {
			if (v is Array a) return a.Clone();
			if (v is IList l) { IList n = (IList)Activator.CreateInstance(v.GetType()); foreach (object o in l) n.Add(o); return n; }
			if (v is IDictionary d) { IDictionary n = (IDictionary)Activator.CreateInstance(v.GetType()); foreach (DictionaryEntry e in d) n.Add(e.Key, e.Value); return n; }
			return v;
		}

		public static void Print(string line) { Log.Add(line); Output(line); }

		// scenes
		public static void Register(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static bool HasScene(string name) { return scenes.Any(s => s.Key == name); }
		internal static void RequestLevel(string name) { if (HasScene(name)) nextLevel = name; else Debug.LogError("Level '" + name + "' couldn't be loaded"); }
		/// <summary>Builds the first registered scene, as the player does at launch.</summary>
		public static void Boot() { Load(scenes[0].Key, false); }
		static void Load(string name, bool message) {
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Kill(go);
			int index = scenes.FindIndex(s => s.Key == name);
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			Print("Scene " + name);
			List<GameObject> before = objects.ToList();
			building++;
			try { scenes[index].Value(); } finally { building--; }
			foreach (GameObject go in objects.Except(before).Where(o => o.transform.parent == null).ToList()) Wake(go);
			if (message) foreach (MonoBehaviour b in Behaviours()) Send(b, "OnLevelWasLoaded", index);
		}

		// input, for the next frame
		public static void Press(string button, int frames = 1) { pressed.Add(button); held[button] = frames; }
		public static void Key(KeyCode key) { pressed.Add("key:" + key); }
		public static void Touch(TouchPhase phase, int frames = 1) { touches.Add(new KeyValuePair<TouchPhase, int>(phase, frames)); }
		internal static bool Held(string button) { return held.TryGetValue(button, out int n) && n > 0; }
		internal static bool Down(string button) { return down.Contains(button); }
		public static void Focus(bool focus) { foreach (MonoBehaviour b in Behaviours()) Send(b, "OnApplicationFocus", focus); }

		public static void Step(int frames) { for (int i = 0; i < frames && !Quitting; i++) Frame(); }

		static void Frame() {
			frame++;
			down = pressed; pressed = new HashSet<string>();
			touch = touches.Count > 0 ? touches[0].Key : (TouchPhase?)null;
			// Every frame here lasts exactly a sixtieth of a second of real time, whatever the
			// work done, unlike Unity, whose frame times vary; timeScale scales only the game-time
			// part, so at 0.8 a frame adds 0.8/60 s to Time.time.
			double dt = Time.timeScale / 60.0;
			Time.unscaledDeltaTime = 1 / 60f;
			Time.deltaTime = (float)dt;
			realtime += 1 / 60.0;
			time += dt;
			Starts();
			fixedTime += dt;
			while (fixedTime >= Time.fixedDeltaTime - 1e-7) {
				fixedTime -= Time.fixedDeltaTime;
				step++;
				foreach (MonoBehaviour b in Behaviours()) if (b.enabled && b.started) Send(b, "FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
				Resume(r => r.it.Current is WaitForFixedUpdate && r.step < step);
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.enabled && b.started && Alive(b)) Send(b, "Update");
			foreach (Animator a in Live(typeof(Animator)).Cast<Animator>().ToList()) a.Advance();
			foreach (Pending p in invokes.Where(p => p.due <= time + 1e-7 && p.frame < frame).ToList()) {
				if (!invokes.Contains(p) || !Alive(p.owner)) continue;
				invokes.Remove(p);
				MethodInfo m = Method(p.owner.GetType(), p.method, -1);
				if (m == null || m.GetParameters().Length > 0) Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
				else Call(p.owner, m, new object[0]);
			}
			Resume(r => r.frame < frame && (r.it.Current == null || r.it.Current is WaitForSeconds w && time >= w.until - 1e-7));
			foreach (var d in doomed.Where(d => d.Value <= time + 1e-7).ToList()) { doomed.Remove(d); Kill(d.Key); }
			foreach (string b in held.Keys.ToList()) held[b]--;
			if (touches.Count > 0) { if (touches[0].Value <= 1) touches.RemoveAt(0); else touches[0] = new KeyValuePair<TouchPhase, int>(touches[0].Key, touches[0].Value - 1); }
			if (nextLevel != null) { string n = nextLevel; nextLevel = null; Load(n, true); }
		}

		static void Starts() {
			for (bool again = true; again;) {
				again = false;
				foreach (MonoBehaviour b in Behaviours()) if (b.enabled && !b.started && b.awoken && Alive(b)) { b.started = again = true; Send(b, "Start"); }
			}
		}
		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static IEnumerable<MonoBehaviour> Behaviours() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
		internal static IEnumerable<Component> Live(Type type) {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		// objects
		internal static void Add(GameObject go) { objects.Add(go); }
		internal static void Added(Component c) { if (c is MonoBehaviour b && building == 0 && c.gameObject.activeInHierarchy) Awake(b); }
		internal static void Wake(GameObject go) {
			if (building > 0 || !go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) if (!b.awoken) Awake(b);
			foreach (Transform child in go.transform) Wake(child.gameObject);
		}
		static void Awake(MonoBehaviour b) { b.awoken = true; Send(b, "Awake"); }

		internal static void DestroyLater(Object obj, float t) { doomed.Add(new KeyValuePair<Object, double>(obj, time + t)); }
		/// <summary>
		/// No OnDisable or OnDestroy message reaches a destroyed script here, unlike Unity, which
		/// calls OnDestroy on each script it destroys.
		/// </summary>
		static void Kill(Object obj) {
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform) Kill(child.gameObject);
				foreach (Component c in go.components.ToList()) Kill(c);
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			} else if (obj is Component c) {
				c.gameObject.components.Remove(c);
				invokes.RemoveAll(p => p.owner == c);
				routines.RemoveAll(r => r.owner == c);
			}
			obj.destroyed = true;
		}

		/// <summary>The objects at the top of the hierarchy, inactive ones too.</summary>
		public static List<GameObject> Roots() { return objects.Where(o => o.transform.parent == null).ToList(); }

		/// <summary>Makes a template inactive and marks it as a prefab: it never runs, and its copies start active.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try {
				copy = CopyTree(src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			} finally { building--; }
			Wake(copy);
			return map[original];
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(src.name, src.transform is RectTransform) { tag = src.tag, layer = src.layer };
			go.activeSelf_ = src.activeSelf_ || src.prefab;
			map[src] = go; map[src.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.rotation = src.transform.rotation;
			if (src.transform is RectTransform r) ((RectTransform)go.transform).sizeDelta = r.sizeDelta;
			foreach (Component c in src.components.Where(c => !(c is Transform))) {
				Component n = (Component)c.CloneRaw();
				n.gameObject = go;
				n.OnCloned();
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform) CopyTree(child.gameObject, go.transform, map);
			return go;
		}
		/// <summary>
		/// References are redirected only in a component's own fields, its arrays and its generic
		/// lists, not inside nested serializable objects, which Unity's Instantiate also remaps.
		/// </summary>
		static void Remap(Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(c);
					if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(c, n); }
					else if (v is Array a) {
						Array n = (Array)a.Clone();
						for (int i = 0; i < n.Length; i++) if (n.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) n.SetValue(m, i);
						f.SetValue(c, n);
					} else if (v is IList l && v.GetType().IsGenericType) {
						IList n = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in l) n.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
						f.SetValue(c, n);
					}
				}
		}

		// scripts
		static MethodInfo Method(Type type, string name, int args) {
			var key = Tuple.Create(type, name, args);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && (args < 0 || x.GetParameters().Length == args));
				methods[key] = m;
			}
			return m;
		}
		/// <summary>Calls a method by name on one script, as the engine's messages do; false when it has none.</summary>
		public static bool Send(MonoBehaviour b, string name, params object[] args) {
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return false;
			Call(b, m, args);
			return true;
		}
		/// <summary>Sends a message to every script on an object.</summary>
		public static bool Message(GameObject go, string name, params object[] args) {
			bool any = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) if (!b.destroyed) any |= Send(b, name, args);
			return any;
		}
		static void Call(MonoBehaviour b, MethodInfo m, object[] args) {
			try {
				object r = m.Invoke(b, args);
				if (r is IEnumerator e) StartCoroutine(b, e);
			} catch (TargetInvocationException ex) { Fail(ex.InnerException); }
		}
		static void Fail(Exception ex) {
			Errors.Add(ex);
			Print(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it) {
			Routine r = new Routine { owner = owner, it = it };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}
		static bool Advance(Routine r) {
			r.frame = frame; r.step = step;
			try {
				if (!r.it.MoveNext()) return false;
			} catch (Exception ex) { Fail(ex); return false; }
			if (r.it.Current is WaitForSeconds w) w.until = time + w.seconds;
			return true;
		}
		static void Resume(Func<Routine, bool> ready) {
			foreach (Routine r in routines.Where(ready).ToList()) {
				if (r.owner.destroyed) { routines.Remove(r); continue; }
				if (!r.owner.gameObject.activeInHierarchy) continue;
				if (!Advance(r)) routines.Remove(r);
			}
		}
	}

	public class Coroutine { }
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal float seconds; internal double until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForFixedUpdate : YieldInstruction { }
}
