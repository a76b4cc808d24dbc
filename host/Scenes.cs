// The scenes, built from code as the engine would load them: the objects, names, tags, layers,
// children and inspector values the scripts look up. Art and sound are blank placeholders.
using System.Linq;
using Soomla.Store.CS;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
	/// <summary>What each mission pays, by mission index.</summary>
	public static readonly int[] Rewards = { 100, 50, 150, 300, 200, 100, 300, 250, 500, 400, 400, 200, 500, 300, 500, 100, 250, 200, 150, 200, 0, 0 };

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool ui = false) {
		GameObject go = new GameObject(name, ui);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}
	static GameObject Ui(string name, Transform parent) { return Obj(name, parent, 0, 0, true); }
	static Text Label(string name, Transform parent, string text = "") {
		Text t = Ui(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}
	static GameObject MainCamera() {
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}
	static Sprite Art(string name) { return new Sprite(name); }
	static AudioClip Sound(string name, float length = 0.5f) { return new AudioClip(name, length); }
	static Animator Anim(GameObject go, params string[] states) {
		Animator a = go.AddComponent<Animator>();
		foreach (string s in states) a.AddState(s);
		return a;
	}
	static AudioSource Music(string clip) {
		GameObject go = Obj("Music");
		go.tag = "MusicOnly";
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = Sound(clip, 120);
		a.loop = true;
		return a;
	}
	/// <summary>A mission panel: "Mission/Title", "Mission/Ricompensa", "back/Desc" and "Count".</summary>
	static void MissionPanels(Transform parent) {
		foreach (string name in new[] { "Mission One", "Mission Two" }) {
			Transform p = Ui(name, parent).transform;
			Label("Title", Ui("Mission", p).transform);
			Label("Ricompensa", p.Find("Mission"));
			Label("Desc", Ui("back", p).transform);
			Label("Count", p);
		}
		GameObject done = Ui("Mission_Complete", parent);
		Anim(done, "Idle").AddState("Slide", 3, "Idle");
		Label("Title", done.transform);
		Label("Ricompensa", Ui("Mission", done.transform).transform);
	}

	/// <summary>Scene 0: the kept managers, the store and sign-in start-up, and the logo animation.</summary>
	public static void Logo() {
		MainCamera();
		SaveManager sv = Obj("SaveManager").AddComponent<SaveManager>();
		GameObject mm = Obj("MissionManager");
		MissionManager missions = mm.AddComponent<MissionManager>();
		missions.MissionList = Enumerable.Repeat(false, Rewards.Length).ToList();
		missions.MissionRicomp = Rewards.ToList();
		mm.AddComponent<AudioSource>().clip = Sound("Mission Complete", 1.5f);
		Obj("Store").AddComponent<Inizializer>();
		Obj("PlayGames").AddComponent<PlayGames>().SV = sv;
		GameObject logo = Obj("Logo");
		Logo l = logo.AddComponent<Logo>();
		l._anim = logo.AddComponent<Animator>().AddState("Logo", 2.5f, "End").AddState("End");
	}
}
