// The start: plays the engine's part. It registers the three scenes, builds each from code when it
// loads, starts at Logo, steps frames and reads typed commands, one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public static class Program {
	const string Usage = "commands: frames N | press BUTTON | hold BUTTON N | key KEYCODE | touch PHASE [N] | click PATH METHOD [ARG] | focus on|off | print PATH | texts | quit";

	/// <summary>
	/// Commands run until input ends or the game quits. PlayerPrefs are saved here only when input
	/// ran out first.
	/// </summary>
	public static int Main(string[] args) {
		Start(args);
		string line;
		while (!World.Quitting && (line = Console.ReadLine()) != null) Run(line);
		if (!World.Quitting) PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Clears the world, applies the start options, and runs Logo until the menu has loaded and settled.</summary>
	public static void Start(params string[] args) {
		// The seed is reset to 0 before the options, so a run without --seed always starts from
		// the same seed.
		World.Clear(typeof(SaveManager).Assembly);
		Random.seed = 0;
		for (int i = 0; i < args.Length; i++) {
			// The last option gets "" as its value, so a valued option given last fails to parse.
			// Start does not catch that exception.
			string value = i + 1 < args.Length ? args[i + 1] : "";
			switch (args[i]) {
			case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value); i++; break;
			case "--screen": string[] wh = value.Split('x'); Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]); i++; break;
			case "--seed": Random.seed = int.Parse(value); i++; break;
			case "--data": Application.persistentDataPath = System.IO.Path.GetFullPath(value); i++; break;
			// Takes no value, so `i` is not advanced.
			case "--online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
			default: throw new ArgumentException("options: --platform WindowsEditor|Android, --screen WxH, --seed N, --data DIR, --online");
			}
		}
		World.Register("Logo", Scenes.Logo);
		World.Register("NewMM", Scenes.Menu);
		World.Register("Game", Scenes.Game);
		World.Boot();
		// Up to 1200 single frames while Logo is still the loaded level, then 60 more frames for
		// the menu to settle.
		for (int i = 0; i < 1200 && Application.loadedLevelName == "Logo" && !World.Quitting; i++) World.Step(1);
		World.Step(60);
	}

	/// <summary>Runs one typed command.</summary>
	public static void Run(string line) {
		// At most four words, so the fourth keeps any spaces; a path with spaces can still be used
		// by print, which splits the raw line again.
		string[] w = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try {
			switch (w[0]) {
			case "frames": World.Step(int.Parse(w[1])); break;
			case "press": World.Press(w[1]); World.Step(1); break;
			// Holds the button for N frames and steps the same N.
			case "hold": World.Press(w[1], int.Parse(w[2])); World.Step(int.Parse(w[2])); break;
			case "key": World.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); World.Step(1); break;
			case "touch": int n = w.Length > 2 ? int.Parse(w[2]) : 1; World.Touch((TouchPhase)Enum.Parse(typeof(TouchPhase), w[1]), n); World.Step(n); break;
			case "click": Click(w[1], w[2], w.Length > 3 ? w[3] : null); break;
			case "focus": World.Focus(w[1] == "on"); break;
			case "print": Print(line.Trim().Split(new[] { ' ' }, 2)[1].Trim()); break;
			case "texts": foreach (Text t in Object.FindObjectsOfType<Text>()) if (t.enabled && !string.IsNullOrEmpty(t.text)) World.Print(Path(t.transform) + ": " + t.text.Replace("\n", "\\n")); break;
			case "quit": Application.Quit(); break;
			default: World.Print(Usage); break;
			}
		} catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException || ex is OverflowException) {
			World.Print(Usage);
		}
	}

	/// <summary>Does what the scene's wiring does for a press: calls the method on the nearest script
	/// that has it, on the object or above it. A slider or toggle takes the value.</summary>
	static void Click(string path, string method, string arg) {
		// GameObject.Find sees only active objects, so an inactive object cannot be clicked.
		GameObject go = GameObject.Find(path);
		if (go == null) { World.Print("no active object " + path); return; }
		Selectable s = go.GetComponent<Selectable>();
		if (s != null && !s.interactable) { World.Print(path + " is not interactable"); return; }
		// A toggle takes a true or false argument, and the method is still called afterwards. A
		// slider's "value" ends here without calling anything.
		if (go.GetComponent<Toggle>() != null && bool.TryParse(arg, out bool on)) go.GetComponent<Toggle>().isOn = on;
		if (go.GetComponent<Slider>() != null && method == "value") { go.GetComponent<Slider>().value = float.Parse(arg, CultureInfo.InvariantCulture); return; }
		// Walks up from the object, and on each level checks the scripts in component order. The
		// first one with a public or private method of that name gets it, with no argument or the
		// argument converted to its first parameter type.
		for (Transform t = go.transform; t != null; t = t.parent)
			foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>()) {
				MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				ParameterInfo[] p = m.GetParameters();
				World.Send(b, method, p.Length == 0 ? new object[0] : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) });
				return;
			}
		World.Print("no script of " + path + " has " + method);
	}

	/// <summary>Prints an object, active or not, with the plain state of each of its components.</summary>
	static void Print(string path) {
		GameObject go = Find(path);
		if (go == null) { World.Print("no object " + path); return; }
		StringBuilder sb = new StringBuilder(Path(go.transform) + (go.activeInHierarchy ? "" : " (inactive)") + " tag " + go.tag + " at " + go.transform.position);
		foreach (Component c in go.GetComponents<Component>()) {
			if (c is Transform) continue;
			sb.Append("\n  " + c.GetType().Name + ":");
			if (c is Animator a) sb.Append(" state " + a.CurrentState());
			// Walks the type and its bases up to Component, listing the public fields and the
			// readable, non-indexed properties each one declares.
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) sb.Append(Show(f.Name, f.GetValue(c)));
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0 && p.CanRead) sb.Append(Show(p.Name, p.GetValue(c)));
			}
		}
		World.Print(sb.ToString());
	}
	static string Show(string name, object v) {
		// A Unity object prints its name; a destroyed or missing one tests false and prints
		// "none".
		if (v is Object o) return " " + name + "=" + (o ? o.name : "none");
		// Only simple values print: null, strings, primitives, enums and UnityEngine structs.
		// Anything else is left out.
		if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v.GetType().Namespace == "UnityEngine")
			return " " + name + "=" + (v is string s ? "\"" + s.Replace("\n", "\\n") + "\"" : v ?? "null");
		return "";
	}

	/// <summary>An object by path: the active one, else an inactive one or a prefab.</summary>
	public static GameObject Find(string path) {
		// The active object comes first; otherwise the roots are matched by the first path
		// segment, and the rest is looked up with Transform.Find.
		GameObject live = GameObject.Find(path);
		if (live != null) return live;
		string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
		foreach (GameObject root in World.Roots()) {
			Transform t = root.name != parts[0] ? null : parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
			if (t != null) return t.gameObject;
		}
		return null;
	}
	/// <summary>
	/// Built recursively from the root down, joined with "/", in the same form Find takes.
	/// </summary>
	static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
