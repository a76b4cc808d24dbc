// The Game scene, each test started from the menu as a player does: store purchases and
// settings first, then Play, then frames, presses, touches and clicks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Several tests call Start again with other command-line options to run a second case within the
/// same test.
/// </summary>
public class GameTests : Play {
	/// <summary>Menu commands that reset the save (10000 coins) and open the store lists.</summary>
	static readonly string[] Rich = { "click Canvas/Settings/Reset ResetAll", "click Canvas/Store/Items Contain", "click Canvas/Store/Upgrades Contain", "click Canvas/Store/Accessories Contain", "frames 2" };
	/// <summary>
	/// An Accessories entry is taken with its CeckSelect handler and every other entry with Buy;
	/// for example "Items/Weed" gives "click Canvas/Store/Items/Weed/Button Buy".
	/// </summary>
	static string Buy(string entry) { return "click Canvas/Store/" + entry + "/Button " + (entry.StartsWith("Accessories") ? "CeckSelect" : "Buy"); }
	/// <summary>Runs the menu commands, then presses Play; returns the sheep.</summary>
	Sheep Game(params string[] menu) {
		Run(menu);
		// World changes level only at the end of a frame, so the second frame is the first in
		// which the new scene's Start calls have run and the sheep can be found.
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 2");
		return Find<Sheep>();
	}
	/// <summary>
	/// For example, RichGame("Items/Weed") runs the five Rich commands, then the Buy click for
	/// Items/Weed, then Play.
	/// </summary>
	Sheep RichGame(params string[] buys) { return Game(Rich.Concat(buys.Select(Buy)).ToArray()); }
	GameManager GM { get { return Find<GameManager>(); } }
	PowerUpsManager PUM { get { return Find<PowerUpsManager>(); } }
	string Pivot { get { return Get<Animator>("Sheep/Pivot").CurrentState(); } }
	/// <summary>
	/// Gives the state name that the sheep's sprite animator shows on the given layer, the base
	/// layer unless one is named.
	/// </summary>
	string Body(string layer = Animator.BaseLayer) { return Get<Animator>("Sheep/Pivot/Sprite").CurrentState(layer); }
	static float X(Component c) { return c.transform.position.x; }
	/// <summary>
	/// Spawned copies carry the "(Clone)" suffix that World.Clone adds; this gives null while no
	/// such object exists.
	/// </summary>
	static Transform Clone(string name) { GameObject go = GameObject.Find(name + "(Clone)"); return go ? go.transform : null; }
	/// <summary>
	/// An item button counts as shown only when its object is active in the hierarchy and its Image
	/// is enabled as well, since either one alone can hide it.
	/// </summary>
	bool Shown(string path) { return Program.Find(path).activeInHierarchy && Get<Image>(path).enabled; }

	[Fact]
	public void RunCountsDistanceFollowsTheSheepAndSpeedsUp() {
		Start();
		Sheep sh = Game();
		// At the world's 60 frames a second, 900 frames is 15 s of play.
		Assert.True(Until(() => !GM._isPlaying, 900)); // the first bird ends a run with no lives
		int record = Save._HighScore;
		Assert.InRange(record, 20, 30);
		Run("click Canvas/GameOver/Retry LoadLevel Game", "frames 2");
		sh = Find<Sheep>();
		sh.invincible = true; // the hazards are not this test
		Run("frames 120");
		int m = (int)X(sh) + 3; // the text shows the last frame's distance
		Assert.InRange(int.Parse(Text("Canvas/Gui/Metri").TrimEnd('m')), m - 1, m);
		Assert.Equal("= 0", Text("Canvas/Gui/Coins"));
		// The game-over Score line repeats the in-game metres text after the Ingame[0] wording.
		Assert.Equal(Language.Ingame[0] + Text("Canvas/Gui/Metri"), Text("Canvas/GameOver/Score"));
		Assert.Equal(Language.Ingame[2] + record + "m", Text("Canvas/GameOver/Record"));
		// The camera stays 5 units ahead of the sheep, to three decimal places.
		Assert.Equal(X(sh) + 5, X(Find<CAM>()), 3);
		Assert.Equal("Sfondo", Get<Animator>("Main Camera/Mountains").CurrentState());
		Assert.Equal(1, Get<Animator>("Main Camera/Mountains3").speed);
		// The parallax layers drift at fixed ratios: the trees' offset is twice the hills', and
		// the hills lie between -1 and -2 after these 122 frames.
		float hills = Get<Transform>("Main Camera/Hills").localPosition.x, trees = Get<Transform>("Main Camera/Trees").localPosition.x;
		Assert.InRange(hills, -2, -1);
		Assert.Equal(2 * hills, trees, 3);
		// The timeline runs from the Retry: the speed is 9 at 122 frames, 9.1 at 682 frames (about
		// 11.4 s) and 9.2 at 1282 frames (about 21.4 s); only these points are checked, not the
		// moment of each rise.
		Assert.Equal(9, sh.Velocity);
		Run("frames 560");
		Assert.Equal(9.1f, sh.Velocity, 4);
		Run("frames 600");
		Assert.Equal(9.2f, sh.Velocity, 4);
		Run("frames 570");
		sh.Velocity = 13.55f; // past the top speed, 450 s of play away
		Run("frames 20");
		// Once past the top speed, the value is left alone and GameManager no longer has
		// VelocityUpdate pending.
		Assert.Equal(13.55f, sh.Velocity);
		Assert.False(GM.IsInvoking("VelocityUpdate"));
		// This run is now longer than the record, so the Record line switches to the Ingame[1]
		// wording with the current total, and the Score line is left unset.
		Assert.Equal(Language.Ingame[1] + GM.TotalDistance + "m", Text("Canvas/GameOver/Record"));
		Assert.Null(Text("Canvas/GameOver/Score"));
	}

	[Fact]
	public void JumpJumpsAndHoldingItWhileFallingGlides() {
		Start();
		Sheep sh = Game();
		Rigidbody2D rb = sh.rigidbody2D;
		Run("frames 10", "press Jump");
		// A jump gives an upward speed between 11 and 13 on the next frame.
		Assert.InRange(rb.velocity.y, 11, 13);
		Run("frames 25");
		Assert.True(sh.falling);
		Assert.Equal("Jump", Body());
		Run("hold Jump 10");
		// While Jump is held during a fall, the downward speed is held at exactly 1 unit a second
		// and the body plays Planata.
		Assert.Equal(-1, rb.velocity.y);
		Assert.Equal("Planata", Body());
		Assert.True(Until(() => sh.grounded, 300));
		Run("frames 1");
		// One frame after landing, the body is back in its Run state.
		Assert.Equal("Run", Body());

		Start("--platform", "Android");
		sh = Game();
		rb = sh.rigidbody2D;
		Run("frames 10", "touch Began"); // not on the touch area
		Assert.Equal(0, rb.velocity.y);
		// With DetectInputDown run on the sheep first, the same touch that did nothing above now
		// jumps.
		Run("click Sheep DetectInputDown", "touch Began");
		Assert.InRange(rb.velocity.y, 11, 13);
		// A touch held Stationary for 10 frames glides like a held Jump key.
		Run("frames 25", "touch Stationary 10");
		Assert.Equal(-1, rb.velocity.y);
		Assert.Equal("Planata", Body());
	}

	[Fact]
	public void LogComesWithBirdsIsRiddenFlippedAndLeft() {
		Start();
		Sheep sh = Game();
		sh.invincible = true; // the hazards on the way are not this test
		float start = Time.time;
		// The wait allows up to 100 s; the log must come between 86 and 88.05 s after Play.
		Assert.True(Until(() => Clone("TRONCO!") != null, 100 * 60));
		Assert.InRange(Time.time - start, 86, 88.05);
		Transform log = Clone("TRONCO!");
		Run("frames 150");
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.parent == null && t.position.y == 2); // birds, balloons
		Assert.True(Until(() => sh.wood, 300));
		Assert.Equal("Sopra", Pivot);
		// Each Jump flips the rider between Sopra and Sotto through TroncoUp or TroncoDown, and 20
		// frames are enough for the flip to settle.
		Run("press Jump");
		Assert.Equal("TroncoUp", Pivot);
		Run("frames 20");
		Assert.Equal("Sotto", Pivot);
		Run("press Jump");
		Assert.Equal("TroncoDown", Pivot);
		Run("frames 20");
		Assert.Equal("Sopra", Pivot);
		// The body is kinematic for the whole ride, so physics does not move it off the log.
		Assert.True(sh.rigidbody2D.isKinematic);
		Assert.True(Until(() => !sh.wood, 300));
		// The sheep leaves about 20 units past where the log was found, 19 to 21 allowing for a
		// frame of travel.
		Assert.InRange(X(sh) - X(log), 19, 21);
		Run("frames 1");
		Assert.False(sh.rigidbody2D.isKinematic);
		Assert.True(Until(() => sh.Dead, 300)); // no jump: the fall after the log kills
		Assert.True(sh.transform.position.y < -2.4f);
	}

	[Fact]
	public void GeneratorLaysPiecesFillsSpawnPointsAndDestroyerClearsThem() {
		Start();
		Sheep sh = Game();
		sh.invincible = true; // the hazards are not this test
		Generator gen = Find<Generator>();
		List<Transform> pieces = new List<Transform> { gen.LTerrain };
		HashSet<Power> crates = new HashSet<Power>();
		List<float> times = new List<float>();
		float start = Time.time;
		// The run lasts 75 s and is stepped one frame at a time, so each new piece and crate is
		// seen on the frame it appears.
		for (int f = 0; f < 75 * 60; f++) {
			Transform last = gen.LTerrain;
			World.Step(1);
			foreach (Power p in UnityEngine.Object.FindObjectsOfType<Power>())
				if (p.name == "Cassa(Clone)" && crates.Add(p)) times.Add(Time.time - start);
			if (gen.LTerrain == last) continue;
			Assert.InRange(X(gen.LTerrain) - X(last), 20, 30); // the last piece's End had passed
			pieces.Add(gen.LTerrain);
			// One more frame lets the new piece fill its spawn points; each Spawn child must then
			// have exactly one spawned root copy within 0.01 units of its x.
			World.Step(1);
			Transform[] spawned = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && t.name.EndsWith("(Clone)")).ToArray();
			foreach (Transform p in gen.LTerrain)
				if (p.name == "Spawn") Assert.Single(spawned, t => Math.Abs(X(t) - X(p)) < 0.01f);
		}
		// The first three pieces are fixed; only the ones after them vary.
		Assert.Equal(new[] { "Prato(Clone)", "Monete(Clone)", "Pianta(Clone)" }, pieces.Take(3).Select(p => p.name));
		Assert.DoesNotContain(pieces, p => p && p.name == "Fine(Clone)");
		Assert.True(pieces.Count > 25);
		Assert.True(pieces[0] == null); // left behind
		Assert.NotNull(pieces.Last());
		// No moving hazard is left more than 60 units behind the sheep.
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<rigidmove>(), b => X(b) < X(sh) - 60);
		Assert.Null(Clone("Heart")); // no life missing
		Assert.InRange(times.Count, 2, 3); // one every 20 s from the 22nd second
		Assert.True(times[0] >= 22);
		Assert.True(times[1] - times[0] >= 20);
	}

	[Fact]
	public void PiecesStillJoinAtTopSpeed() {
		Start();
		Sheep sh = Game();
		sh.invincible = true; // the hazards are not this test
		sh.Velocity = 13.6f; // the top speed is 450 s of play away
		// Until must time out here: 3600 frames, a minute at top speed, with the sheep alive.
		Assert.False(Until(() => sh.Dead, 60 * 60)); // a gap between two pieces would drop the sheep
	}

	[Fact]
	public void BirdsShowTurnAndFlyAtTheSheepAndLeaveTheLanding() {
		Start("--seed", "2");
		Sheep sh = Game();
		sh.invincible = true; // the hits are not this test
		// Seed 2 puts a bird on the way; its sprite starts hidden.
		Transform bird = Clone("Bird - Dynamic"), sprite = bird.Find("Bird/Palumma Sprite");
		float x = X(bird);
		Assert.False(sprite.GetComponent<SpriteRenderer>().enabled);
		Assert.True(sprite.localScale.y > 0); // turned to the sheep coming from the left
		Assert.True(Until(() => X(sh) > x - 5.5f, 300));
		// Until the sheep is within 5.5 units, the bird stays where it was placed.
		Assert.Equal(x, X(bird));
		// Visibility is taken as the sheep comes near, and checked only at the end.
		bool shown = sprite.GetComponent<SpriteRenderer>().enabled;
		Run("frames 30");
		// In the next 30 frames the bird moves 1 to 1.6 units left, toward the sheep.
		Assert.InRange(X(bird), x - 1.6f, x - 1);
		Assert.True(Until(() => X(sh) > X(bird) + 0.5f, 60));
		Run("frames 1");
		// Once the sheep is half a unit past the bird, the sprite's y scale turns negative.
		Assert.True(sprite.localScale.y < 0);
		Assert.True(Until(() => Clone("TRONCO!") != null, 90 * 60));
		// The landing area is taken as 30 units past the log.
		float landing = X(Clone("TRONCO!")) + 30;
		EnemyDestroyer over = null;
		// Up to 600 frames are allowed for an EnemyDestroyer to appear within 8 units of the
		// landing.
		Assert.True(Until(() => (over = UnityEngine.Object.FindObjectsOfType<EnemyDestroyer>().FirstOrDefault(e => Math.Abs(X(e) - landing) < 8)) != null, 600));
		Assert.True(Until(() => over == null, 5)); // NoEnemy
		// This all happens while the sheep is still more than 10 units short of the landing.
		Assert.True(X(sh) < landing - 10);
		Assert.True(shown, "RenderEnable shows a bird once the sheep is near");
	}

	[Fact]
	public void CoinsSacksAndHeartsAreCollected() {
		Start("--seed", "17");
		Sheep sh = RichGame("Upgrades/VitaMax");
		Assert.True(Until(() => GM.playcoin == 1, 300));
		Run("frames 1");
		Assert.Equal("= 1", Text("Canvas/Gui/Coins"));
		Assert.True(Until(() => GM.playcoin == 2, 300));
		// The jump from 2 to 52 coins is a 50-coin sack, the same amount the crate test's Sacca
		// row gives.
		Assert.True(Until(() => GM.playcoin == 52, 100));
		Assert.True(Until(() => sh.VIta == 0, 300)); // the plant
		// The hit's invincibility must end within 80 frames before the last life is protected.
		Assert.True(Until(() => !sh.invincible, 80));
		sh.invincible = true; // the last life is kept until the heart comes
		Assert.True(Until(() => sh.VIta == 1, 60 * 60));
		// The collected heart's sprite is hidden.
		Assert.False(Clone("Heart").GetComponent<SpriteRenderer>().enabled);
	}

	[Theory]
	[InlineData(4, "Sacca", 50, 1, null)]
	[InlineData(1, "Coin", 1, 1, null)]
	[InlineData(2, "Bomb", 0, 0, null)]
	[InlineData(3, "Weed", 0, 1, "Weed")]
	[InlineData(8, "Cocaine", 0, 1, "Cocaine")]
	public void CrateShowsAndGivesItsKindAfterTwoFrozenSeconds(int seed, string kind, int coins, int lives, string power) {
		Start("--seed", seed.ToString());
		// One VitaMax gives one life, so the Bomb row ends at 0 lives while every other row keeps
		// 1; the Xray accessory makes the crate's content sprite visible before it is opened.
		Sheep sh = RichGame("Upgrades/VitaMax", "Accessories/Xray", "Accessories/Crate");
		Assert.Equal(kind, GameObject.Find("CassaX").GetComponent<Power>().powerName);
		// The Bomb kind's sprite is named Bomba; every other kind's sprite has the kind's own
		// name.
		Assert.True(GameObject.Find("CassaX/Cube/" + (kind == "Bomb" ? "Bomba" : kind)).GetComponent<SpriteRenderer>().enabled); // X-ray
		Assert.True(Until(() => Time.timeScale == 0, 60));
		Assert.Equal("PowerPk", Get<Animator>("Canvas/PowerPk").CurrentState());
		// Measured from the freeze, time is still stopped 110 frames later (about 1.8 s) and is
		// running again by 125 frames, just past the two seconds in the test's name.
		Run("frames 110");
		Assert.Equal(0, Time.timeScale);
		Run("frames 15");
		Assert.True(Time.timeScale > 0);
		Assert.Equal(coins, GM.playcoin);
		Assert.Equal(lives, sh.VIta);
		Assert.Equal(power, PUM.Power);
	}

	[Fact]
	public void CrateWeedGoesToStockWhileAPowerRuns() {
		Start("--seed", "2");
		RichGame("Accessories/Crate", "Items/Cocaine");
		Assert.Equal("Weed", GameObject.Find("Cassa").GetComponent<Power>().powerName);
		// Using Cocaine first means the crate's Weed cannot start, so it goes into the stock.
		Run("click Canvas/Gui/Items/Cocaine UseItem", "frames 30");
		Assert.Equal(1, Save._Weed);
		Assert.Equal("Cocaine", PUM.Power);
		// Time runs at the normal rate after 30 frames, so no weed slow-down took effect.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WeedSlowsTimeRaisesTheJumpAndAddsDistanceUntilTheBarEnds() {
		Start("--seed", "14");
		Sheep sh = RichGame("Items/Weed");
		PowerUpsManager pum = PUM;
		Run("click Canvas/Gui/Items/Weed UseItem", "frames 60");
		Assert.Equal("Weed", pum.Power);
		// Against the normal values (time scale 1, jump speed 3000, falling speed 1), weed gives
		// 0.8, 3500 and 0.5.
		Assert.Equal(0.8f, Time.timeScale);
		Assert.Equal(3500, sh.JumpSpeed);
		Assert.Equal(0.5f, sh.fallingSpeed);
		Assert.True(Get<Animator>("Main Camera/Sfondo2").GetBool("Weeding"));
		Assert.True(pum.Bar.enabled);
		Assert.InRange(pum.BarAmount.value, 1.5f, 2.3f);
		// Weed adds distance beyond the sheep's own travel: the total is more than 10 metres above
		// its x.
		Assert.True(GM.TotalDistance > (int)X(sh) + 10);
		// When the power ends, the bar is at 0; one frame later every value is back to normal.
		Assert.True(Until(() => pum.Power == null, 400));
		Assert.Equal(0, pum.BarAmount.value);
		Run("frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3000, sh.JumpSpeed);
		Assert.Equal(1, sh.fallingSpeed);
		Assert.False(pum.Bar.enabled);
	}

	[Fact]
	public void CocaineMakesTheSheepYellowInvincibleAndDeadlyAndTheTractorSolid() {
		Start("--seed", "5");
		Sheep sh = RichGame("Upgrades/Cocaineup", "Upgrades/Cocaineup", "Items/Cocaine");
		SpriteRenderer wool = Get<SpriteRenderer>("Sheep/Pivot/Sprite");
		Run("click Canvas/Gui/Items/Cocaine UseItem", "frames 2");
		// The wool sprite turns Color.yellow while Cocaine runs.
		Assert.Equal(Color.yellow, wool.color);
		Transform tractor = null;
		Assert.True(Until(() => (tractor = Clone("Tractor")) != null, 600));
		Run("frames 1");
		// While Cocaine runs, a tractor has a dynamic body and a solid collider.
		Assert.False(tractor.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(tractor.Find("Body").GetComponent<PolygonCollider2D>().isTrigger);
		Assert.True(Until(() => X(sh) > 97, 900)); // past two tractors, a plant and a bird
		// With no VitaMax the sheep has 0 lives, yet every hit on the way leaves it alive while
		// the power runs, and the bird and plant play their death states.
		Assert.Equal(0, sh.VIta);
		Assert.False(sh.Dead);
		Assert.Equal("birdDie", Get<Animator>("Bird - Dynamic(Clone)/Bird/Palumma Sprite").CurrentState());
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Animator>(), a => a.name == "Testa" && a.CurrentState() == "carnivoraDie");
		Assert.True(Until(() => PUM.Power == null, 200));
		Run("frames 1");
		Assert.Equal(Color.white, wool.color);
		// After the power, the next tractor copy is kinematic again.
		Assert.True(Clone("Tractor").GetComponent<Rigidbody2D>().isKinematic);
	}

	[Fact]
	public void HitsCostLivesAndDeathEndsTheRunAndSavesItsCoins() {
		Start("--seed", "15");
		Sheep sh = RichGame("Upgrades/VitaMax", "Upgrades/VitaMax", "Upgrades/VitaMax");
		Image bar = Get<Image>("Canvas/Gui/Healthbar/Barrafore");
		// Three VitaMax purchases give 3 lives, and the health bar shows "Life 3".
		Assert.Equal(3, sh.VIta);
		Assert.Equal("Life 3", bar.sprite.name);
		Assert.True(Until(() => sh.VIta < 3, 600));
		Assert.Equal(1, sh.VIta); // TNT: two lives
		// The exploded TNT's collider is disabled and it carries an Explosion child.
		Assert.False(Clone("TNT").GetComponent<BoxCollider2D>().enabled);
		Assert.NotNull(Clone("TNT").Find("Tnt/Explosion(Clone)"));
		Assert.True(sh.invincible);
		Assert.Equal("fading", Body("layer2"));
		Run("frames 1");
		Assert.Equal("Life 1", bar.sprite.name);
		// 73 frames after the hit (about 1.2 s), the invincibility and its fading layer have
		// ended.
		Run("frames 72");
		Assert.False(sh.invincible);
		Assert.Equal("Empty", Body("layer2"));
		Assert.True(Until(() => sh.VIta < 1, 600));
		Assert.Equal(0, sh.VIta); // the plant: one life
		Run("frames 1");
		// At 0 lives, the bar shows "Red 3" and its animator plays Red.
		Assert.Equal("Red 3", bar.sprite.name);
		Assert.Equal("Red", Get<Animator>("Canvas/Gui/Healthbar/Barrafore").CurrentState());
		Assert.True(Until(() => sh.Dead, 600)); // lives below 0
		Run("frames 1");
		Assert.Equal("Dead", Pivot);
		// The run keeps going through the Dead state and ends within 70 more frames in AfterDead.
		Assert.True(GM._isPlaying);
		Assert.True(Until(() => !GM._isPlaying, 70));
		Assert.Equal("AfterDead", Pivot);
		Run("frames 1");
		Assert.True(Program.Find("Canvas/GameOver").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// 1500 is what the three VitaMax purchases leave of the reset 10000 coins; the run adds
		// two 50-coin sacks, so 1600 is saved.
		Assert.Equal(1500 + 100, Save._Coins); // two sacks
		string file = File.ReadAllText(Path.Combine(Data, "GlobalSettings.xml"));
		Assert.Contains("<Coins>1600</Coins>", file);
		Assert.Contains("<Score>" + GM.highscore + "</Score>", file);
		Run("frames 1");
		string shown = Text("Canvas/GameOver/Coins");
		// Cancel on the game-over screen returns to the NewMM menu.
		Run("press Cancel");
		Assert.Equal("NewMM", Application.loadedLevelName);
		Assert.Equal("= 1600", shown); // the game-over counter
	}

	[Fact]
	public void BalloonOverTheWaterBlowsUpAndCostsALife() {
		Start("--seed", "4");
		Sheep sh = RichGame("Upgrades/VitaMax");
		sh.invincible = true; // 87 s of hazards before the log are not this case
		Assert.True(Until(() => Clone("TRONCO!") != null, 100 * 60));
		Transform log = Clone("TRONCO!");
		// 25.5 units past the log the sheep is over the water, and the jump takes it into a
		// balloon.
		Assert.True(Until(() => X(sh) > X(log) + 25.5f, 1200));
		sh.invincible = false;
		Run("press Jump");
		Assert.True(Until(() => sh.VIta == 0, 60));
		// The balloon that burst is the Bomb within 2 units of the sheep; its parent plays
		// Explosion and it is hidden, with an Explosion child.
		Bomb bomb = UnityEngine.Object.FindObjectsOfType<Bomb>().Single(b => Math.Abs(X(b) - X(sh)) < 2);
		Assert.Equal("Explosion", bomb.transform.parent.GetComponent<Animator>().CurrentState());
		Assert.False(bomb.GetComponent<SpriteRenderer>().enabled);
		Assert.NotNull(bomb.transform.Find("Explosion(Clone)"));
		Run("frames 61");
		// 61 frames later the balloon is destroyed; the bought life was lost, but the sheep lives
		// on.
		Assert.True(bomb == null);
		Assert.False(sh.Dead);
	}

	[Fact]
	public void ItemButtonsShowStockInSlotsAndSpendOne() {
		Start();
		Sheep sh = RichGame("Upgrades/VitaMax", "Items/Hearts", "Items/Weed", "Items/Cocaine");
		const string h = "Canvas/Gui/Items/Hearts", w = "Canvas/Gui/Items/Weed", c = "Canvas/Gui/Items/Cocaine";
		Assert.True(Shown(h) && Shown(w) && Shown(c));
		Assert.Equal("1", Text(h + "/Text"));
		// The three buttons sit in fixed slots about 87 units apart on the same row.
		Assert.Equal(new Vector3(-44.1f, 182.5f, 0), Program.Find(h).transform.localPosition);
		Assert.Equal(new Vector3(43.7f, 182.5f, 0), Program.Find(w).transform.localPosition);
		Assert.Equal(new Vector3(130.5f, 182.5f, 0), Program.Find(c).transform.localPosition);
		Run("click " + h + " UseItem");
		Assert.Equal(1, Save._Hearts); // no life missing
		// Cancel pauses the game, and the item buttons are hidden while paused.
		Run("press Cancel");
		Assert.False(Shown(h) || Shown(w) || Shown(c));
		// The second Cancel starts the resume countdown, and 200 frames cover it before the
		// buttons show again.
		Run("press Cancel", "frames 200");
		Assert.True(Shown(h));
		Assert.True(Until(() => sh.VIta == 0, 600));
		Run("click " + h + " UseItem");
		Assert.Equal(1, sh.VIta);
		Assert.Equal(0, Save._Hearts);
		// Weed is used first, so the Cocaine click is refused and its stock stays at 1.
		Run("click " + w + " UseItem", "click " + c + " UseItem", "frames 1");
		Assert.Equal("Weed", PUM.Power);
		Assert.Equal(0, Save._Weed);
		Assert.Equal(1, Save._Cocaine); // one power at a time
		// Each button with its stock at 0 is hidden.
		Assert.False(Shown(h) || Shown(w));
		Assert.True(Shown(c));
	}

	[Fact]
	public void PauseStopsTimeAndTheCountdownResumes() {
		Start();
		Sheep sh = Game();
		CanvasGroup panel = Get<CanvasGroup>("Canvas/Pause");
		Run("press Cancel"); // before the scene fills the mission panels (0.5 s)
		Assert.Equal(1, panel.alpha);
		Assert.False(Program.Find("Canvas/Gui").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The pause panel shows each mission's title and description, chosen through MissionIndex.
		Assert.Equal(Language.MissionTitles[MissionManager.MissionIndex[0]], Text("Canvas/Pause/Mission One/Mission/Title"));
		Assert.Equal(Language.MissionDesc[MissionManager.MissionIndex[1]], Text("Canvas/Pause/Mission Two/back/Desc"));
		float x = X(sh);
		Run("frames 60", "press Cancel");
		// While paused for 60 frames, the sheep does not move.
		Assert.Equal(x, X(sh));
		Assert.Equal("t2s", Get<Animator>("Canvas/T2S").CurrentState());
		Assert.Equal(0, panel.alpha);
		// The countdown keeps time stopped for 170 frames and has ended by 185, about 3 s.
		Run("frames 170");
		Assert.Equal(0, Time.timeScale);
		Run("frames 15");
		Assert.Equal("None", Get<Animator>("Canvas/T2S").CurrentState()); // ResumeGame ran
		Assert.Equal(1, Time.timeScale);
		Assert.True(Program.Find("Canvas/Gui").activeSelf);
		Run("click Canvas/Gui/PauseButton GoPause", "frames 1");
		Assert.Equal(1, panel.alpha);
		Assert.Equal(0, Time.timeScale);
		// Leaving the pause again gives the same 185-frame countdown before time runs.
		Run("click Canvas/Pause/Resume LeavePause", "click Canvas LeavePause", "frames 185");
		Assert.Equal(0, panel.alpha);
		Assert.Equal(1, Time.timeScale);
		Assert.True(X(sh) > x);
		// Losing application focus pauses the game on the next frame.
		World.Focus(false);
		Run("frames 1");
		Assert.Equal(1, panel.alpha);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CameraAspectFollowsTheScreenAndKeyATakesAScreenshot() {
		foreach (var (screen, ratio, aspect) in new[] { ("1280x720", "16/9", 16f / 9), ("1280x800", "16/10", 1.6f), ("1440x960", "3/2", 1.5f), ("1024x768", "4/3", 4f / 3) }) {
			Start("--screen", screen);
			// The menu camera always uses 16/10; the game scene picks the ratio from the screen
			// size.
			Assert.Equal("16/10", Get<AspectRatio>("Main Camera").AR); // the menu
			Game();
			Assert.Equal(ratio, Get<AspectRatio>("Main Camera").AR);
			Assert.Equal(aspect, Get<Camera>("Main Camera").aspect, 4);
		}
		// The screenshot is taken after the last Start, on the 1024x768 screen.
		Run("key A");
		byte[] png = File.ReadAllBytes(Path.Combine(Data, "Screenshot.png"));
		// Bytes 16 to 23 of a PNG file are the width and height fields of its header.
		Assert.Equal(new byte[] { 0, 0, 4, 0, 0, 0, 3, 0 }, png.Skip(16).Take(8));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SoundsPlayOnlyWithSoundOnAtItsVolume(bool on) {
		Start("--seed", "17");
		Sheep sh = Game(Rich.Concat(new[] { Buy("Upgrades/VitaMax"), Buy("Accessories/Crate"), Buy("Items/Cocaine"),
			"click Canvas/Settings/SoundSlider value 0.5", "click Canvas/Settings/SoundToggle SoundEnable " + on, "frames 1" }).ToArray());
		Dictionary<string, float> heard = new Dictionary<string, float>();
		// listen samples every audio source on each frame until the condition holds, recording the
		// last clip's volume under its name.
		Func<Func<bool>, int, bool> listen = (done, frames) => Until(() => {
			foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>()) {
				if (a.lastClip != null) heard[a.lastClip.name] = a.lastVolume;
				if (a.name == "Stelo" || a.name == "Sound") heard[a.name] = a.volume; // plant (SFX), tractor (rigidmove)
				if (a.name == "Power" && a.isPlaying) heard[a.name] = a.volume; // cocaine music (SFX)
			}
			return done();
		}, frames);
		Assert.True(listen(() => Time.timeScale == 0, 60)); // the crate: a coin
		Assert.True(listen(() => Time.timeScale > 0, 200));
		Run("press Jump");
		Assert.True(listen(() => sh.VIta == 0, 900)); // coins, a sack, the plant
		Assert.True(listen(() => !sh.invincible, 80));
		sh.invincible = true; // the last life is kept until the heart comes
		Assert.True(listen(() => sh.VIta == 1, 60 * 60));
		Run("click Canvas/Gui/Items/Cocaine UseItem");
		listen(() => false, 60); // the music
		// the jump plays on the run source, whose own volume is Svolume too
		Assert.Equal(on, heard.TryGetValue("Jump", out float jump) && jump > 0);
		string[] sounds = { "Coin", "Sacco", "Hurt", "Heart", "Explosion", "Stelo", "Sound", "Power" };
		// For example, the row with sound off wants "Coin silent, Sacco silent, …" for all eight
		// sounds; comparing whole strings lets the message list every sound that was heard.
		string want = string.Join(", ", sounds.Select(s => s + (on ? " 0.5" : " silent")));
		string got = string.Join(", ", sounds.Select(s => s + (heard.TryGetValue(s, out float v) && v > 0 ? " " + v : " silent")));
		Assert.True(want == got, "heard " + got);
	}
}
