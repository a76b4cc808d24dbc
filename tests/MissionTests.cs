/*
 * Checks the chain of missions shown in the menu's mission slots: a counted mission finished over
 * whole games, a one-off mission finished on entering the game, and the rules for counting, coin
 * thresholds and a fall in the game. Missions are marked done by adding their indexes to
 * Save._Missioni and saving. This lets a test jump to a later mission. Rewards are read from
 * Scenes.Rewards by the same index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : Play {
	const string One = "Canvas/Missions/Mission One/";

	[Fact]
	public void FiveDeathsCompletePlayFiveTimesAndItStaysDone() {
		Start();
		Assert.Equal("Play 5 times", Text(One + "back/Desc"));
		// Each game ends in death and "press Cancel" with 60 frames goes back to the menu; a fresh
		// Start then shows the count kept as 2/5.
		for (int i = 0; i < 2; i++) { PlayUntilDeath(); Run("press Cancel", "frames 60"); }
		Start();
		Assert.Equal("2/5", Text(One + "Count"));
		for (int i = 0; i < 2; i++) { PlayUntilDeath(); Run("press Cancel", "frames 60"); }
		int before = Save._Coins;
		GameManager gm = PlayUntilDeath();
		Assert.Equal("Welcome!", Text("Canvas/Pause/Mission_Complete/Title"));
		Assert.Equal("Slide", Get<Animator>("Canvas/Pause/Mission_Complete").CurrentState());
		// The fifth death pays the mission reward on top of the coins picked up in that game.
		Assert.Equal(before + Scenes.Rewards[0] + gm.playcoin, Save._Coins);
		Run("press Cancel", "frames 60");
		// Once mission 0 is done, slot One moves on to the next mission and slot Two to the one
		// after.
		Assert.Equal("For an extra dollar", Text(One + "Mission/Title"));
		Assert.Equal("I'm the king of the world!", Text("Canvas/Missions/Mission Two/Mission/Title"));
		Start();
		Assert.Equal("For an extra dollar", Text(One + "Mission/Title"));
		// a later call finds it done and pays no second time
		Find<MissionManager>().Mission1();
		Assert.Equal(before + Scenes.Rewards[0] + gm.playcoin, Save._Coins);
	}

	[Fact]
	public void OneOffMissionCompletesOnEnteringTheGameWithItsAccessory() {
		Start();
		// Missions 0 to 14 done makes index 15 the current one; after Cap1 at 800, 200 coins
		// remain.
		Save._Missioni.AddRange(Enumerable.Range(0, 15));
		Save._Coins = 1000;
		Save.Save();
		Start();
		Assert.Equal("We do a bit of shopping", Text(One + "Mission/Title"));
		Run("click Canvas/Store/Accessories Contain", "click Canvas/Store/Accessories/Cap1/Button CeckSelect", "frames 10");
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 40");
		Assert.Equal("We do a bit of shopping", Text("Canvas/Pause/Mission_Complete/Title"));
		// Entering the game with Cap1 worn completes mission 15 at once, so the total is 200 plus
		// its reward.
		Assert.Equal(200 + Scenes.Rewards[15], Find<GameManager>().totalcoins);
		Assert.Contains(15, Save._Missioni);
		Assert.Equal("Smoke Weed Every Day!", Text("Canvas/Pause/Mission One/Mission/Title"));
	}

	[Fact]
	public void CountingAndThresholdRules() {
		Start();
		MissionManager mm = Find<MissionManager>();
		// deaths count only in the game
		mm.Mission1();
		Assert.Equal(0, mm.M1Lcount);
		// the saved-coins threshold pays once
		Save._Coins = 1999;
		mm.Mission15();
		Assert.False(mm.MissionList[14]);
		Save._Coins = 2000;
		mm.Mission15();
		mm.Mission15();
		Assert.Equal(2000 + Scenes.Rewards[14], Save._Coins);
		// The completed index is dropped from the static MissionIndex list.
		Assert.DoesNotContain(14, MissionManager.MissionIndex);
		// "Cursed gravity !!": below -2.4 while upside down, that is off the log's end in "Sotto"
		Save._Missioni = Enumerable.Range(0, 20).Where(i => i != 18).ToList();
		Save.Save();
		Start();
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 2");
		Sheep sh = Find<Sheep>();
		sh.invincible = true; // 87 s of hazards before the log are not this case
		// Waits up to 6000 frames for the sheep to reach the log; the jump then sends it off and
		// it must die within 600 frames.
		Assert.True(Until(() => sh.wood, 100 * 60));
		Run("press Jump");
		Assert.True(Until(() => sh.Dead, 600));
		Assert.Equal("Cursed gravity !!", Text("Canvas/Pause/Mission_Complete/Title"));
		Assert.Contains(18, Save._Missioni);
		// The game starts from the saved 2000 + Rewards[14] and adds Rewards[18] for this mission.
		Assert.Equal(2000 + Scenes.Rewards[14] + Scenes.Rewards[18], Find<GameManager>().totalcoins);
	}
}
