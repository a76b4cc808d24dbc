/*
 * Drives the main menu through the host's text commands and checks three things: what the player
 * sees, what is written to the XML save file in the test's own data folder, and what goes to
 * PlayerPrefs. Every test calls Start() first. It then mixes Run commands of the form "click
 * <path> <method> [argument]", "key", "press" and "frames N" with assertions on UI text, animator
 * states and World.Log. A later Start() or Relaunch() is how a test proves a value reaches the
 * next launch. ResetAll is clicked wherever a test needs the 10000 coins it grants.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	const string Set = "Canvas/Settings/";
	/// <summary>
	/// Text of the first mission slot's title, which shows the first mission not yet done.
	/// </summary>
	const string One = "Canvas/Missions/Mission One/Mission/Title";

	string SaveFile { get { return Path.Combine(Data, "GlobalSettings.xml"); } }
	string Saved() { return File.ReadAllText(SaveFile); }
	/// <summary>The player quits from the menu and starts the game again.</summary>
	void Relaunch() { Run("quit"); Start(); }
	/// <summary>
	/// With the default path this reads the menu's own animator, whose states ("Main", "Settings",
	/// "StartStore") tell which screen is shown; on a popup, "Exit" means shown and "NoExit"
	/// hidden.
	/// </summary>
	string MenuState(string path = "Canvas") { return Get<Animator>(path).CurrentState(); }

	[Fact]
	public void EachStartCountsALaunchAndTheLogoEndOpensTheMenu() {
		for (int i = 1; i <= 4; i++) {
			Start();
			// The "Voto" key counts launches: after the i-th start it holds i, so four starts
			// leave 4.
			Assert.Equal(i, PlayerPrefs.GetInt("Voto", 0));
		}
		// Only the logo scene and then the menu scene appear as scene entries in the log.
		Assert.Equal(new[] { "Scene Logo", "Scene NewMM" }, World.Log.Where(l => l.StartsWith("Scene ")));
		// The logo lasts 2.5 s; the host then settles the menu for 1 s.
		Assert.InRange(Time.realtimeSinceStartup - 1, 2.5f, 2.6f);
	}

	[Fact]
	public void FirstStartSavesInitValuesAndChangesComeBackAtTheNextStart() {
		Start();
		Assert.Equal("ENGLISH", Text(Set + "Language/Text"));
		Assert.Equal("Items", Text("Canvas/Store/Items/Title"));
		// A fresh save starts with 0 coins, English, white wool and no missions done, and these
		// defaults are already on disk after the first start.
		foreach (string tag in new[] { "<Lang>English<", "<Coins>0<", "<SColor>White<", "<Cocaineupsec>4<", "<Weedupsec>2.4<", "<Cappelli>0<", "<Missioni />" })
			Assert.Contains(tag, Saved());
		// ResetAll gives 10000 coins; the ten frames let the reset finish before the store is
		// used.
		Run("click " + Set + "Reset ResetAll", "frames 10");
		// Completing "Play 5 times" takes five whole games (MissionTests plays them).
		Save._Missioni.Add(0);
		// Each store list starts closed; its buttons can only be clicked once "Contain" has opened
		// it.
		foreach (string list in new[] { "Items", "Colors", "Accessories" }) Run("click Canvas/Store/" + list + " Contain");
		Run("click Canvas/Store/Items/Hearts/Button Buy", "click Canvas/Store/Colors/Azure/Button checkSelect",
			"click Canvas/Store/Accessories/Cap1/Button CeckSelect", "click " + Set + "Language SettingLang", "frames 10");
		Start();
		// Hearts cost 150, the Azure colour 500 and Cap1 800, so 10000 - 1450 = 8550 must come
		// back from the save.
		Assert.Equal(10000 - 150 - 500 - 800, Save._Coins);
		Assert.Equal(1, Save._Hearts);
		Assert.Equal("Azure", Save._Scolor);
		Assert.True(Save._Cap1);
		Assert.Equal(1, Save._Cappelli);
		Assert.Equal("ITALIANO", Text(Set + "Language/Text"));
		Assert.Equal(new[] { 0 }, Save._Missioni);
		// With mission 0 done, the first slot shows the next mission, here in Italian because the
		// language was switched once.
		Assert.Equal("Per un dollaro in più", Text(One));
	}

	[Fact]
	public void EscapeAsksToQuitCancelClosesAndYesSavesAndQuits() {
		Start();
		Run("key Escape");
		Assert.Equal("Exit", MenuState("Canvas/Exit"));
		Run("click Canvas/Exit/No Cancel");
		Assert.Equal("NoExit", MenuState("Canvas/Exit"));
		Run("key Escape");
		Assert.Equal("Exit", MenuState("Canvas/Exit"));
		// Deleting the save first means the file can only exist afterwards if ExitApplication
		// writes it.
		File.Delete(SaveFile);
		Run("click Canvas/Exit/Yes ExitApplication");
		Assert.True(File.Exists(SaveFile));
		Assert.True(World.Quitting);
		Assert.Contains("Application.Quit", World.Log);
	}

	[Fact]
	public void MenuPlaysTransitionsClosesPopupsOpensLinksAndLoadsTheGame() {
		Start();
		Assert.Equal("1.0", Text("Canvas/Version"));
		Run("click Canvas/Play Transitions Settings");
		Assert.Equal("Settings", MenuState());
		// With no coins after a fresh start, Buy opens the get-coins popup (PopupF2P) rather than
		// the plain popup.
		Run("click Canvas/Store/Items Contain", "click Canvas/Store/Items/Hearts/Button Buy");
		Assert.Equal("Exit", MenuState("Canvas/PopupF2P"));
		Run("click Canvas/PopupF2P/Close PopupF2PClose");
		Assert.Equal("NoExit", MenuState("Canvas/PopupF2P"));
		// After the reset the first XRay buy costs 1500; the second is refused with the plain
		// popup because the X-ray is owned once.
		Run("click " + Set + "Reset ResetAll", "frames 10", "click Canvas/Store/Items/XRay/Button Buy", "click Canvas/Store/Items/XRay/Button Buy");
		Assert.Equal("Exit", MenuState("Canvas/Popup"));
		Run("click Canvas/Popup/Close PopupClose");
		Assert.Equal("NoExit", MenuState("Canvas/Popup"));
		Start();
		// 10000 - 1500 = 8500, read back after a new start, shows the XRay purchase was saved.
		Assert.Equal("8500", Text("Canvas/Coins"));
		// Both buttons only log their URL through the host; an exact log entry is checked for
		// each.
		Run("click Canvas ApriUrl https://example.com/x", "click Canvas GoStoreMyLogo");
		Assert.Contains("Open URL: https://example.com/x", World.Log);
		Assert.Contains("Open URL: https://play.google.com/store/search?q=pub%3ADordeRia&c=apps", World.Log);
		// The "Nothing" argument leaves the menu scene loaded, while "Game" switches to the game
		// scene.
		Run("click Canvas/Play ButtonLoadLevel Nothing", "frames 2");
		Assert.Equal("NewMM", Application.loadedLevelName);
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 2");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void RatingPromptShowsOnTheFifthStartAndLaterAsksFiveStartsAfter() {
		Start();
		for (int i = 2; i <= 5; i++) {
			Assert.Equal("Idle", MenuState("Canvas/PopupVoto"));
			Relaunch();
		}
		// After the fifth launch the prompt shows, and the launch counter is set back to 0.
		Assert.Equal("Exit", MenuState("Canvas/PopupVoto"));
		Assert.Equal(0, PlayerPrefs.GetInt("Voto", 0));
		// Choice 1 ("Later") closes the prompt but keeps counting: four more launches stay idle
		// and the fifth shows it again.
		Run("click Canvas/PopupVoto/Later VotoCondition 1");
		Assert.Equal("NoExit", MenuState("Canvas/PopupVoto"));
		for (int i = 1; i <= 4; i++) {
			Relaunch();
			Assert.Equal("Idle", MenuState("Canvas/PopupVoto"));
		}
		Relaunch();
		Assert.Equal("Exit", MenuState("Canvas/PopupVoto"));
	}

	[Theory]
	[InlineData("Yes", 0)]
	[InlineData("Never", 2)]
	public void RatingYesOpensTheStoreAndYesOrNeverStopThePrompt(string button, int choice) {
		Start();
		for (int i = 2; i <= 5; i++) Relaunch();
		// Choice 0 is "Yes" and 2 is "Never"; both close the prompt for good.
		Run("click Canvas/PopupVoto/" + button + " VotoCondition " + choice);
		Assert.Equal("NoExit", MenuState("Canvas/PopupVoto"));
		// Only "Yes" opens the store page for this app.
		Assert.Equal(choice == 0, World.Log.Contains("Open URL: https://play.google.com/store/apps/details?id=com.dorderia.cfsheep"));
		for (int i = 1; i <= 6; i++) {
			Relaunch();
			Assert.Equal("Idle", MenuState("Canvas/PopupVoto"));
		}
		// The counter still rises on every launch (six relaunches give 6), yet the prompt no
		// longer shows.
		Assert.Equal(6, PlayerPrefs.GetInt("Voto", 0));
	}

	[Fact]
	public void SoundAndMusicSettingsApplyAreStoredAndWorkInTheGame() {
		Start();
		AudioSource music = Get<AudioSource>("Music");
		// Sound off at volume 0.3 and music volume 0; "frames 1" lets the settings apply.
		Run("click " + Set + "SoundToggle SoundEnable false", "click " + Set + "SoundSlider value 0.3", "click " + Set + "MusicSlider value 0", "frames 1");
		Assert.False(UIManager.SFX);
		Assert.Equal(0.3f, UIManager.Svolume);
		// A music slider at 0 only silences the track; it keeps playing until the music toggle is
		// turned off.
		Assert.True(music.isPlaying);
		Assert.Equal(0f, music.volume);
		Run("click " + Set + "MusicSlider value 0.5", "frames 1");
		Assert.Equal(0.5f, music.volume);
		Run("click " + Set + "MusicToggle MusicEnable false", "frames 1");
		Assert.False(music.isPlaying);
		Relaunch();
		// After a restart both toggles and both slider values come back from the save.
		Assert.False(Get<Toggle>(Set + "SoundToggle").isOn || Get<Toggle>(Set + "MusicToggle").isOn);
		Assert.Equal(0.5f, Get<Slider>(Set + "MusicSlider").value);
		Assert.Equal(0.3f, Get<Slider>(Set + "SoundSlider").value);
		Assert.False(UIManager.SFX);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		// In the game the pause panel carries its own toggles and music source, which start from
		// the same saved values.
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 5");
		Assert.False(Get<Toggle>("Canvas/Pause/SoundToggle").isOn);
		Assert.Equal(0.3f, UIManager.Svolume);
		AudioSource game = Get<AudioSource>("Canvas/Pause");
		Assert.False(game.isPlaying);
		// Turning music back on in the game plays at the saved 0.5 volume.
		Run("click Canvas/Pause/MusicToggle MusicEnable true", "click Canvas/Pause/SoundToggle SoundEnable true", "frames 1");
		Assert.True(game.isPlaying);
		Assert.Equal(0.5f, game.volume);
		Assert.True(UIManager.SFX);
	}

	[Fact]
	public void MusicChangerSwitchesTheTrackTheGamePlays() {
		Start();
		Assert.Equal("01", Text(Set + "GameMusic/Text"));
		Run("click " + Set + "GameMusic MusicChanger");
		Assert.Equal("02", Text(Set + "GameMusic/Text"));
		Run("click " + Set + "GameMusic MusicChanger");
		Assert.Equal("01", Text(Set + "GameMusic/Text"));
		// MusicChanger alternates "01" and "02"; back on "01" the stored "GMMusic" is 0, and the
		// -1 default shows the key was written.
		Assert.Equal(0, PlayerPrefs.GetInt("GMMusic", -1));
		// A third press selects "02", which must survive the relaunch and be the clip the game's
		// music source plays.
		Run("click " + Set + "GameMusic MusicChanger");
		Relaunch();
		Assert.Equal("02", Text(Set + "GameMusic/Text"));
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 5");
		AudioSource game = Get<AudioSource>("Canvas/Pause");
		Assert.Equal("02", game.lastClip.name);
		Assert.True(game.isPlaying);
	}

	[Fact]
	public void LanguageCyclesEveryMenuTextIsSavedAndShowsTheRecord() {
		Start();
		// A finished game is needed so that the record is above zero; "press Cancel" with 60
		// frames returns to the menu.
		PlayUntilDeath();
		int record = Save._HighScore;
		Assert.True(record > 0);
		Run("press Cancel", "frames 60");
		// Each click of SettingLang moves one step through this order, starting from English. The
		// fields are: saved name and flag sprite, label, Azure colour name, Items title, first
		// mission title and quit question. After five clicks the order is back to English.
		var cycle = new[] {
			("Italian", "ITALIANO", "Azzurro", "Oggetti", "Benvenuto!", "Vuoi Veramente Uscire?"),
			("Spanish", "ESPAÑOL", "Azul", "Artículos", "Bienvenido!", "Está Seguro Desea Salir?"),
			("Portuguese", "PORTUGUÊS", "Azul", "Artículos", "Bem-vindo!", "Quer Realmente Sair?"),
			("Russo", "RUSSO", "синий", "объекты", "добро пожаловать!", "Хотите что бросить?"),
			("English", "ENGLISH", "Azure", "Items", "Welcome!", "Do you really want to quit?") };
		// The settings text ends with the record in metres, and it must keep doing so in every
		// language.
		Assert.EndsWith(": " + record + "m", Text(Set + "Text"));
		foreach (var l in cycle) {
			Run("click " + Set + "Language SettingLang", "frames 1");
			Assert.Equal(l.Item2, Text(Set + "Language/Text"));
			Assert.Equal(l.Item1, Get<Image>(Set + "Language/Image").sprite.name);
			Assert.Equal(l.Item3, Text("Canvas/Store/Colors/Azure/Name"));
			Assert.Equal(l.Item4, Text("Canvas/Store/Items/Title"));
			Assert.Equal(l.Item5, Text(One));
			Assert.Equal(l.Item6, Text("Canvas/Exit/Splash/Text"));
			Assert.EndsWith(": " + record + "m", Text(Set + "Text"));
			Assert.Contains("<Lang>" + l.Item1 + "<", Saved());
		}
	}

	[Fact]
	public void ResetAllPutsTheSaveBackAndReopensEveryMission() {
		Start();
		Run("click " + Set + "Reset ResetAll", "frames 10");
		// Completing missions takes whole games (MissionTests plays them).
		Save._Missioni.AddRange(new[] { 0, 1 });
		Run("click Canvas/Store/Colors Contain", "click Canvas/Store/Colors/Azure/Button checkSelect");
		Run("click Canvas/Store/Upgrades Contain", "click Canvas/Store/Upgrades/Weedup/Button Buy");
		Run("click Canvas/Store/Accessories Contain", "click Canvas/Store/Accessories/Occ1/Button CeckSelect");
		Run("click " + Set + "Language SettingLang", "frames 10");
		// The new start proves colour, upgrade, accessory, language and missions were saved before
		// the reset is tested.
		Start();
		Assert.Equal("Sono il re del mondo!", Text(One));
		Run("click " + Set + "Reset ResetAll", "frames 10");
		// ResetAll sets every mission back to not done, so the first slot returns to mission 0.
		Assert.Equal(Language.MissionTitles[0], Text(One));
		Assert.DoesNotContain(true, Find<MissionManager>().MissionList);
		Assert.Equal(10000, Save._Coins);
		// The reset writes the defaults straight back to disk, with the reset's 10000 coins in
		// place of 0.
		foreach (string tag in new[] { "<Lang>English<", "<Coins>10000<", "<SColor>White<", "<AzureBuy>false<", "<Weedup>0<",
				"<Weedupsec>2.4<", "<Occ1>false<", "<Occhiali>0<", "<Missioni />" })
			Assert.Contains(tag, Saved());
	}

	[Fact]
	public void StoreButtonOfTheGameOpensTheMenuOnTheStoreOnce() {
		Start();
		PlayUntilDeath();
		Run("click Canvas/GameOver/Store GoStore", "frames 2");
		Assert.Equal("NewMM", Application.loadedLevelName);
		// GoStore from the game-over panel loads the menu straight onto the store screen.
		Assert.Equal("StartStore", MenuState());
		PlayUntilDeath();
		Run("press Cancel", "frames 2");
		Assert.Equal("NewMM", Application.loadedLevelName);
		// The store opening is used once: the next return from the game through Cancel lands on
		// the main screen.
		Assert.Equal("Main", MenuState());
	}
}
