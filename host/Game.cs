// Scene 2, "Game": the sheep, the camera with its backgrounds and the generator, the HUD, pause and
// game-over panels, and the prefabs the generator and the spawn points copy. Ground tops are at
// y = -1; each terrain piece is 20 long and its ground reaches 15 further, under the next piece.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
	/// <summary>
	/// Layer index looked up by name once, when the class is first used; Ground puts every ground
	/// collider it makes on this layer.
	/// </summary>
	static int ground = LayerMask.NameToLayer("Ground");

	/// <summary>
	/// Adds a w by h box whose centre is raised by y from the object's origin. Trigger boxes report
	/// overlaps without blocking; solid ones block. The box is returned so callers can change it
	/// further, as Crate does with enabled.
	/// </summary>
	static BoxCollider2D Box(GameObject go, float w, float h, bool trigger, float y = 0) {
		BoxCollider2D b = go.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.offset = new Vector2(0, y);
		b.isTrigger = trigger;
		return b;
	}
	/// <summary>
	/// A tagged trigger box, for areas that scripts tell apart by tag rather than by collision,
	/// such as DeadZone or the jump zones on the trunk piece.
	/// </summary>
	static GameObject Zone(string name, Transform parent, float x, float y, float w, float h, string tag) {
		GameObject go = Obj(name, parent, x, y);
		go.tag = tag;
		Box(go, w, h, true);
		return go;
	}
	/// <summary>
	/// Solid ground from `from` to `to` along the parent's x axis, centred between them at y = -2
	/// and 2 high, so its top is at y = -1. For Piece's 0 to 35 the centre is 17.5 and the width
	/// 35.
	/// </summary>
	static GameObject Ground(string name, Transform parent, float from, float to) {
		GameObject go = Obj(name, parent, (from + to) / 2, -2);
		go.layer = ground;
		Box(go, to - from, 2, false);
		return go;
	}
	/// <summary>
	/// A kinematic body is moved by script rather than by forces; gravity scales how fast a dynamic
	/// body falls, 3 for both the sheep and the TNT.
	/// </summary>
	static Rigidbody2D Body(GameObject go, bool kinematic, float mass = 1, float gravity = 1) {
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.isKinematic = kinematic; rb.mass = mass; rb.gravityScale = gravity;
		return rb;
	}
	/// <summary>
	/// The sprite is looked up by the object's own name, so renaming an object also changes its
	/// art; a hidden sprite starts disabled.
	/// </summary>
	static SpriteRenderer Sprite(GameObject go, bool shown = true) {
		SpriteRenderer s = go.AddComponent<SpriteRenderer>();
		s.sprite = Art(go.name);
		s.enabled = shown;
		return s;
	}
	/// <summary>
	/// Only assigns the clip; nothing here starts playback.
	/// </summary>
	static AudioSource Sfx(GameObject go, string clip) {
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = Sound(clip);
		return a;
	}

	/// <summary>
	/// The one explosion prefab, handed to the balloon's bomb, the TNT and every crate.
	/// </summary>
	static Transform Explosion() {
		GameObject go = World.Prefab(Obj("Explosion"));
		Sprite(go);
		return go.transform;
	}
	/// <summary>
	/// `moves` sets rigidmove.Velocity to 3 or to 0. The root has a wide 10 by 3 trigger, while the
	/// deadly part is the "Palumma Sprite" grandchild, with its own 0.8 by 0.6 trigger tagged
	/// DeadZone. The sprite starts hidden, with RenderEnable beside it.
	/// </summary>
	static Transform Bird(string name, bool moves) {
		GameObject go = World.Prefab(Obj(name));
		Body(go, true);
		Box(go, 10, 3, true);
		go.AddComponent<Animator>().AddState("Fly");
		rigidmove rm = go.AddComponent<rigidmove>();
		rm.Velocity = moves ? 3 : 0;
		go.AddComponent<EnemyDestroyer>();
		GameObject sprite = Obj("Palumma Sprite", Obj("Bird", go.transform).transform);
		sprite.tag = "DeadZone";
		Box(sprite, 0.8f, 0.6f, true);
		Sprite(sprite, false);
		sprite.AddComponent<RenderEnable>();
		Anim(sprite, "Fly").AddState("birdDie", 1);
		Sfx(sprite, "Bird");
		sprite.AddComponent<look>();
		// An "End" child at x = 3, as the terrain pieces have theirs at 20.
		Obj("End", go.transform, 3, 0);
		return go.transform;
	}
	/// <summary>
	/// A kinematic body driven by rigidmove with Tractor set. It has two DeadZone children, a round
	/// spine of radius 0.3 and a polygon body, plus a looping engine sound on a child of its own.
	/// </summary>
	static Transform Tractor() {
		GameObject go = World.Prefab(Obj("Tractor"));
		Body(go, true);
		Box(go, 8, 3, true);
		go.AddComponent<rigidmove>().Tractor = true;
		GameObject spine = Obj("Spine", go.transform, 0.6f, 0.2f);
		spine.tag = "DeadZone";
		spine.AddComponent<CircleCollider2D>().radius = 0.3f;
		GameObject body = Obj("Body", go.transform);
		body.tag = "DeadZone";
		body.AddComponent<PolygonCollider2D>().size = new Vector2(1.6f, 0.8f);
		Sfx(Obj("Sound", go.transform), "Tractor").loop = true;
		return go.transform;
	}
	/// <summary>
	/// The balloon root has no body or collider; the deadly part is the Bomb child, a 0.7 trigger
	/// that carries the explosion prefab and its sound.
	/// </summary>
	static Transform Balloon(Transform explosion) {
		GameObject go = World.Prefab(Obj("Balloon"));
		Anim(go, "Fly").AddState("Explosion", 1);
		GameObject bomb = Obj("Bomb", go.transform);
		Bomb b = bomb.AddComponent<Bomb>();
		b._explosion = explosion; b.Explo = Sound("Explosion");
		Sprite(bomb);
		Box(bomb, 0.7f, 0.7f, true);
		bomb.AddComponent<AudioSource>();
		Obj("End", go.transform, 1, 0);
		return go.transform;
	}
	/// <summary>
	/// A dynamic body with gravity 3, so it falls until it rests on ground. The solid box and the
	/// Tnt child are both raised 0.7, which puts the box bottom 0.7 - 0.4 = 0.3 above the root.
	/// </summary>
	static Transform Tnt(Transform explosion) {
		GameObject go = World.Prefab(Obj("TNT"));
		Body(go, false, 1, 3);
		Box(go, 0.8f, 0.8f, false, 0.7f);
		GameObject tnt = Obj("Tnt", go.transform, 0, 0.7f);
		Bomb b = tnt.AddComponent<Bomb>();
		b.TNT = true; b._explosion = explosion; b.Explo = Sound("Explosion");
		Sprite(tnt);
		Box(tnt, 0.9f, 0.9f, true);
		tnt.AddComponent<AudioSource>();
		return go.transform;
	}
	/// <summary>
	/// `sack` sets Coins.sacco. Both clips are given to every coin, and the sprite starts hidden,
	/// with RenderEnable beside it.
	/// </summary>
	static Transform Coin(string name, bool sack) {
		GameObject go = World.Prefab(Obj(name));
		Coins c = go.AddComponent<Coins>();
		c.sacco = sack; c.CoinSound = Sound("Coin"); c.saccoSound = Sound("Sacco");
		Sprite(go, false);
		go.AddComponent<RenderEnable>();
		Box(go, 0.6f, 0.6f, true);
		go.AddComponent<AudioSource>();
		return go.transform;
	}
	static Transform Heart() {
		GameObject go = World.Prefab(Obj("Heart"));
		go.AddComponent<Heart>().HeartSound = Sound("Heart");
		Sprite(go);
		Box(go, 0.6f, 0.6f, true);
		go.AddComponent<AudioSource>();
		return go.transform;
	}
	/// <summary>A crate: its kind is drawn at Start; "Cube" holds the sprites the X-ray glasses show.</summary>
	static GameObject Crate(string name, bool xray, Transform explosion, bool shown, float x = 0, float y = 0) {
		// When `shown` is false, the box and the Cube renderer start disabled. The starting crates
		// at the end of Game are built this way.
		GameObject go = Obj(name, null, x, y);
		Box(go, 1, 1, true).enabled = shown;
		go.AddComponent<AudioSource>();
		Power p = go.AddComponent<Power>();
		p.Xray = xray;
		p.Explosion = explosion;
		// Icons and the children of Cube use the same five names in the same order. PowerSound is
		// a separate list of four, so its indices do not line up with Icons.
		p.Icons = new[] { "Weed", "Cocaine", "Sacca", "Coin", "Bomba" }.Select(Art).ToArray();
		p.PowerSound = new[] { "Sacco", "Coin", "Explosion", "Weed" }.Select(n => Sound(n)).ToArray();
		GameObject cube = Obj("Cube", go.transform);
		cube.AddComponent<MeshRenderer>().enabled = shown;
		foreach (string s in new[] { "Weed", "Cocaine", "Sacca", "Coin", "Bomba" }) Sprite(Obj(s, cube.transform), false);
		Obj("End", go.transform, 0.5f, 0);
		return go;
	}

	/// <summary>A terrain piece: ground from 0 to 35, "End" at 20, spawn points at ground level.</summary>
	static Transform Piece(string name, System.Action<Randomizer> kinds, params float[] points) {
		GameObject go = World.Prefab(Obj(name));
		Ground("Ground", go.transform, 0, 35);
		Obj("End", go.transform, 20, 0);
		foreach (float x in points) {
			// Each spawn point is 0.6 above the ground top at y = -1.
			GameObject p = Obj("Spawn", go.transform, x, -0.4f);
			Randomizer r = p.AddComponent<Randomizer>();
			// `kinds` fills the prefab arrays; Game passes one action that gives every spawn point
			// the same sets.
			kinds(r);
			// Only spawn points past x = 10 allow TNT. With the points used below (8; 6 and 14;
			// 14), that is Monete's second point and Pianta's only point.
			r.CanTNT = x > 10;
		}
		return go.transform;
	}

	public static void Game() {
		// Prefabs come first, because the generator and the spawn points hold references to them.
		Transform explosion = Explosion();
		Transform dynamicBird = Bird("Bird - Dynamic", true), onlyBird = Bird("Only Bird", false);
		// `birds` includes the tractor and goes to the spawn points; the generator's `ballons`
		// pairs the two birds with the balloon instead.
		Transform[] birds = { dynamicBird, onlyBird, Tractor() }, coins = { Coin("Coin", false), Coin("Sacco", true) }, tnts = { Tnt(explosion) };
		// The crates are built as scene objects and then passed through World.Prefab, unlike the
		// builders above, which do this themselves.
		Transform[] crates = { World.Prefab(Crate("Cassa", false, explosion, true)).transform, World.Prefab(Crate("CassaX", true, explosion, true)).transform };
		Transform heart = Heart();
		// One action, capturing these arrays, so every spawn point gets the same sets.
		System.Action<Randomizer> spawn = r => { r.birds = birds; r.coins = coins; r.Cassa = crates; r.TNTs = tnts; r.Heart = heart; };

		// camera, backgrounds, generator
		GameObject cam = MainCamera();
		cam.AddComponent<AspectRatio>();
		CAM view = cam.AddComponent<CAM>();
		view.mountains = Anim(Obj("Mountains", cam.transform), "Idle", "Sfondo");
		view.mountains2 = Anim(Obj("Mountains2", cam.transform), "Sfondo");
		view.mountains3 = Anim(Obj("Mountains3", cam.transform), "Sfondo");
		view.sky = Anim(Obj("Sky", cam.transform), "Sfondo");
		// Two parallax layers under the camera: Hills at speed 1 and Trees at speed 2, both with
		// DimensionX 42.
		foreach (var layer in new[] { ("Hills", 1f), ("Trees", 2f) }) {
			Parallax px = Obj(layer.Item1, cam.transform, 0, 0).AddComponent<Parallax>();
			px.speed = layer.Item2; px.DimensionX = 42;
		}
		GameObject secondBg = Obj("Sfondo2", cam.transform);
		secondBg.AddComponent<Animator>().AddState("Idle");
		// A tall trigger 45 units behind the camera, a child of it so it follows. It is 1 wide and
		// 20 high, with a kinematic body.
		GameObject destroyer = Obj("Destroyer", cam.transform, -45, 0);
		Body(destroyer, true);
		Box(destroyer, 1, 20, true);
		destroyer.AddComponent<Destroyer>();

		// The first stretch of ground spans -20 to 20. "Start End" at x = 10 becomes the
		// generator's first _end.
		Ground("Start Ground", null, -20, 20);
		Transform startEnd = Obj("Start End", null, 10, 0).transform;
		// The generator rides 12 units ahead of the camera, with a "SpwUp" point 2 above it.
		GameObject gen = Obj("Generator", cam.transform, 12, 0);
		Obj("SpwUp", gen.transform, 0, 2);
		Generator g = gen.AddComponent<Generator>();
		g._end = startEnd;
		g.ballons = new[] { dynamicBird, onlyBird, Balloon(explosion) };
		g.coinsT = coins;
		// Order matters: index 2 is Pianta, which the next line uses to add the plant. Reordering
		// this array would move the plant onto another piece.
		g.terrains = new[] { Piece("Prato", spawn, 8), Piece("Monete", spawn, 6, 14), Piece("Pianta", spawn, 14), Piece("Fine", spawn) };
		// The plant sits at x = 6 on Pianta. Its 0.4 by 0.8 DeadZone stem is centred on it, and
		// the head is 0.5 above.
		Transform plant = Obj("Carnivora", g.terrains[2], 6, -0.6f).transform;
		GameObject stelo = Zone("Stelo", plant, 0, 0, 0.4f, 0.8f, "DeadZone");
		Sfx(stelo, "Carnivora");
		stelo.AddComponent<SFX>();
		Anim(Obj("Testa", plant, 0, 0.5f), "Idle").AddState("carnivoraDie", 1);
		// The trunk piece has ground from 0 to 3, "Tronco" from 3 to 27 and ground again from 31
		// to 45, leaving no ground between 27 and 31. The Water zone, 4 wide at x = 29, spans
		// exactly that gap. End is at 30, and 45 - 30 = 15 keeps the header's overlap rule.
		GameObject trunk = World.Prefab(Obj("TRONCO!"));
		Ground("Ground", trunk.transform, 0, 3);
		Ground("Tronco", trunk.transform, 3, 27);
		Ground("Ground", trunk.transform, 31, 45);
		Zone("DeactiveJ", trunk.transform, 4, 0, 0.5f, 3, "DeactiveJ");
		Zone("ActiveJ", trunk.transform, 20, 0, 0.5f, 3, "ActiveJ");
		Zone("Water", trunk.transform, 29, -3.8f, 4, 1, "IDZ");
		Zone("NoEnemy", trunk.transform, 30, 1, 6, 6, "NoEnemy");
		Obj("End", trunk.transform, 30, 0);
		g.TR = trunk.transform;

		// the sheep
		GameObject sheep = Obj("Sheep", null, -8, -0.5f);
		sheep.tag = "Player";
		Body(sheep, false, 5, 3);
		Box(sheep, 0.8f, 1, false);
		Sheep sh = sheep.AddComponent<Sheep>();
		GameObject pivot = Obj("Pivot", sheep.transform);
		Anim(pivot, "Idle").AddState("Dead", 1, "AfterDead").AddState("AfterDead").AddState("Sopra").AddState("Sotto")
			.AddState("TroncoUp", 0.3f, "Sotto").AddState("TroncoDown", 0.3f, "Sopra");
		GameObject body = Obj("Sprite", pivot.transform);
		Sprite(body);
		sh._anim = Anim(body, "Run", "Jump", "Planata", "layer2.Empty", "layer2.fading", "layer3.Empty", "layer3.super");
		sh.Sf = Anim(Obj("Feet", body.transform), "Run");
		ColorSheep colour = body.AddComponent<ColorSheep>();
		Customize dress = body.AddComponent<Customize>();
		dress.occ = Sprite(Obj("Occhiali", body.transform));
		dress.boc = Sprite(Obj("Bocca", body.transform));
		dress.cap = Sprite(Obj("Cappello", body.transform));
		Obj("FX Pipa", dress.boc.transform);
		Obj("FX Sigaro", dress.boc.transform);
		dress.Soc = new[] { "Orange Sunglasses", "Purple Sunglasses", "X-Ray Glasses", "Azure Sunglasses" }.Select(Art).ToArray();
		dress.Sbo = new[] { "Cigarette", "Pipa", "Cigar" }.Select(Art).ToArray();
		dress.Sca = new[] { "Red Bandana", "Cowboy Hat" }.Select(Art).ToArray();
		// groundCheck2 is 0.65 below the centre, which is 0.15 under the box bottom. The face
		// checks at 0.45 and 0.6 ahead lie just past the box's half width of 0.4.
		sh.groundCheck = Obj("groundCheck", sheep.transform).transform;
		sh.groundCheck2 = Obj("groundCheck2", sheep.transform, 0, -0.65f).transform;
		sh.faceCheck = Obj("faceCheck", sheep.transform, 0.45f, -0.2f).transform;
		sh.faceCheck2 = Obj("faceCheck2", sheep.transform, 0.6f, -0.2f).transform;
		sh.GiroSound = Sound("Giro"); sh.AuraSound = Sound("Aura"); sh.RunSound = Sound("Run", 1); sh.JumpSound = Sound("Jump"); sh.HurtSound = Sound("Hurt");

		// the interface
		GameObject canvas = Ui("Canvas", null);
		Transform cv = canvas.transform;
		UIManager ui = canvas.AddComponent<UIManager>();
		canvas.AddComponent<AudioSource>().clip = Sound("Dead", 1);
		Transform hud = Ui("Gui", cv).transform;
		ui.Gui = hud;
		GameObject pause = Ui("Pause", cv);
		pause.tag = "MusicOnly";
		AudioSource music = pause.AddComponent<AudioSource>();
		music.loop = true;
		GameManager gm = pause.AddComponent<GameManager>();
		gm._isPlaying = true;
		gm.GameMusics = new[] { Sound("01", 120), Sound("02", 120) };
		gm.PS = pause.AddComponent<CanvasGroup>();
		// The pause panel starts fully transparent through its CanvasGroup, while _isPlaying
		// starts true.
		gm.PS.alpha = 0;
		Label("PauseTxt", pause.transform);
		gm.CoinPlay = Label("Coins", pause.transform);
		Ui("Resume", pause.transform).AddComponent<Button>();
		ui.SoundToggle = Ui("SoundToggle", pause.transform).AddComponent<Toggle>();
		ui.MusicToggle = Ui("MusicToggle", pause.transform).AddComponent<Toggle>();
		ui.MVolSli = Ui("MusicSlider", pause.transform).AddComponent<Slider>();
		ui.SVolSli = Ui("SoundSlider", pause.transform).AddComponent<Slider>();
		MissionPanels(pause.transform);
		gm.UM = ui;
		gm.Metritxt = Label("Metri", hud);
		gm.CoinText = Label("Coins", hud);
		gm.PB = Ui("PauseButton", hud).AddComponent<Image>();
		// The game-over panel is built fully, then deactivated at the end of this block; gm.RS
		// keeps its transform.
		GameObject over = Ui("GameOver", cv);
		gm.RS = over.transform;
		gm.CoinGO = Label("Coins", over.transform);
		gm.scoretxt = Label("Score", over.transform);
		gm.recordtxt = Label("Record", over.transform);
		foreach (string b in new[] { "Menu", "Retry", "Store", "Leaderboard" }) Ui(b, over.transform).AddComponent<Button>();
		over.SetActive(false);
		GameObject t2s = Ui("T2S", cv);
		t2s.AddComponent<Text>();
		gm._T2S = Anim(t2s, "Empty").AddState("t2s", 3, null, "ResumeGame", true).AddState("None");
		t2s.AddComponent<TimeRegolarize>();
		GameObject pk = Ui("PowerPk", cv);
		Anim(pk, "Idle").AddState("PowerPk", 2, "Idle", null, true);
		Ui("Icon", pk.transform).AddComponent<Image>();

		// Each of the three sprite arrays holds four sprites named "<kind> 0" to "<kind> 3".
		GameObject bar = Ui("Healthbar", hud);
		Healthbar hb = bar.AddComponent<Healthbar>();
		Ui("Barrafore", bar.transform).AddComponent<Image>();
		Anim(bar.transform.Find("Barrafore").gameObject, "Idle", "Red");
		Ui("BarraBack", bar.transform).AddComponent<Image>();
		hb.BB = Enumerable.Range(0, 4).Select(i => Art("Back " + i)).ToArray();
		hb.HB = Enumerable.Range(0, 4).Select(i => Art("Life " + i)).ToArray();
		hb.RB = Enumerable.Range(0, 4).Select(i => Art("Red " + i)).ToArray();

		GameObject power = Ui("Power", hud);
		PowerUpsManager pum = power.AddComponent<PowerUpsManager>();
		pum.Back = Ui("Back", power.transform).AddComponent<Image>();
		pum.Bar = Ui("Bar", power.transform).AddComponent<Image>();
		pum.BarAmount = Ui("Amount", power.transform).AddComponent<Slider>();
		pum.Circle = Ui("Circle", power.transform).AddComponent<Image>();
		pum.PowerSprite = Ui("Icon", power.transform).AddComponent<Image>();
		pum.secondBg = secondBg;
		pum.CS = colour;
		pum.TAC = new[] { Sound("Super Intro", 2.572f), Sound("Super Loop", 4) };
		power.AddComponent<SFX>();

		GameObject items = Ui("Items", hud);
		// Each item button gets a Value equal to its object name, and a Symbol sprite from art of
		// that name. ItemManager receives them in the order Hearts, Weed, Cocaine.
		ButtonItems[] buttons = new[] { "Hearts", "Weed", "Cocaine" }.Select(v => {
			GameObject go = Ui(v, items.transform);
			go.AddComponent<Image>();
			Sfx(go, "Use");
			ButtonItems bi = go.AddComponent<ButtonItems>();
			bi.Value = v;
			bi.Text = Label("Text", go.transform);
			bi.Symbol = Ui("Symbol", go.transform).AddComponent<Image>();
			bi.Symbol.sprite = Art(v);
			return bi;
		}).ToArray();
		Ui("Slots", items.transform).AddComponent<ItemManager>().ITMS = buttons;

		Ui("Language", cv).AddComponent<Language>();

		// the starting crates, enabled by the save
		Crate("Cassa", false, explosion, false, -5, -0.4f);
		Crate("CassaX", true, explosion, false, -5, -0.4f);
	}
}
