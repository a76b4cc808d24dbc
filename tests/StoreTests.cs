/*
 * Exercises the menu store: items, upgrades, wool colours, accessories, coin packs, rewarded
 * videos and the leaderboard button. Most tests begin with StartWithCoins, which resets to 10000
 * coins and opens the needed lists. They buy through Click and then check the save, the UI text
 * and, for worn things, the sheep in the game scene. Coin packs are only credited when the test
 * raises the store's purchase event itself, and videos only pay after AdColony.MakeVideoAvailable
 * is called.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Play {
	const string S = "Canvas/Store/";

	string Saved() { return File.ReadAllText(Path.Combine(Data, "GlobalSettings.xml")); }
	/// <summary>Starts on a fresh save, takes the 10000 coins of a reset and opens the given store lists.</summary>
	void StartWithCoins(params string[] lists) {
		Start();
		// A fresh save has 0 coins; the reset is what makes purchases possible.
		Run("click Canvas/Settings/Reset ResetAll", "frames 10");
		// Lists start closed, and their entries can only be clicked once opened.
		foreach (string l in lists) Run("click " + S + l + " Contain");
	}
	void Click(string entry, string method, int times = 1) {
		for (int i = 0; i < times; i++) Run("click " + S + entry + "/Button " + method);
		// The ten frames after the clicks let each purchase settle before anything is asserted.
		Run("frames 10");
	}

	[Fact]
	public void ItemsAddOneAndUpgradesRaiseLevelPowerAndPrice() {
		StartWithCoins("Items", "Upgrades");
		foreach (string item in new[] { "Hearts", "Weed", "Cocaine", "XRay" }) Click("Items/" + item, "Buy");
		Click("Upgrades/Weedup", "Buy");
		Click("Upgrades/Cocaineup", "Buy");
		Assert.Equal("X 1", Text(S + "Items/Hearts/Quantity"));
		Assert.Equal("X 1", Text(S + "Items/Cocaine/Quantity"));
		// A first Weedup buy at 400 moves it to level 2 and shows the next price of 800.
		Assert.Equal("Level 2", Text(S + "Upgrades/Weedup/Quantity"));
		Assert.Equal("800", Text(S + "Upgrades/Weedup/Price"));
		// Weedup adds 0.8 to the default 2.4 and Cocaineup adds 1 to the default 4.
		Assert.Equal(3.2f, Save._Weedupsec);
		Assert.Equal(5f, Save._Cocaineupsec);
		Assert.True(Save._XRay);
		// Hearts 150, Weed 200, Cocaine 300, XRay 1500 and two upgrades at 400 leave 7050.
		int coins = 10000 - 150 - 200 - 300 - 1500 - 400 - 400;
		Assert.Equal(coins, Save._Coins);
		Assert.Equal(coins.ToString(), Text("Canvas/Coins"));
		foreach (string tag in new[] { "<Coins>" + coins + "<", "<Hearts>1<", "<Weed>1<", "<Weedup>1<", "<Weedupsec>3.2<", "<XRay>true<" })
			Assert.Contains(tag, Saved());
		// the X-ray is one of a kind: owned after a restart, not sold again
		Run("quit");
		Start();
		Run("click " + S + "Items Contain", "frames 10");
		Assert.Equal("X 1", Text(S + "Items/XRay/Quantity"));
		Click("Items/XRay", "Buy");
		Assert.Equal(coins, Save._Coins);
		// The refused second XRay buy uses the same popup and text as a maxed upgrade.
		Assert.Equal("Exit", Get<Animator>("Canvas/Popup").CurrentState());
		Assert.Equal(Language.Popus[0], Text("Canvas/Popup/Splash/Text"));
	}

	[Fact]
	public void UpgradeStopsAtItsCapWithTheMaxPopup() {
		StartWithCoins("Upgrades");
		// Three buys cost 1000, 2500 and 5000, leaving 1500 and the level at its cap of 3.
		Click("Upgrades/VitaMax", "Buy", 3);
		Assert.Equal("Level MAX", Text(S + "Upgrades/VitaMax/Quantity"));
		Assert.True(string.IsNullOrEmpty(Text(S + "Upgrades/VitaMax/Price")));
		Assert.Equal(10000 - 1000 - 2500 - 5000, Save._Coins);
		// A fourth buy changes nothing and shows the same refusal popup as a second XRay.
		Click("Upgrades/VitaMax", "Buy");
		Assert.Equal(3, Save._VitaMax);
		Assert.Equal(1500, Save._Coins);
		Assert.Equal("Exit", Get<Animator>("Canvas/Popup").CurrentState());
		Assert.Equal(Language.Popus[0], Text("Canvas/Popup/Splash/Text"));
	}

	[Fact]
	public void TooFewCoinsShowTheGetCoinsPopupAndBuyNothing() {
		Start();
		Run("click " + S + "Items Contain", "click " + S + "Colors Contain", "click " + S + "Accessories Contain");
		foreach (string entry in new[] { "Items/Hearts Buy", "Colors/Azure checkSelect", "Accessories/Cap1 CeckSelect" }) {
			// Closing the popup first makes sure each "Exit" state comes from this entry's own
			// click.
			Run("click Canvas/PopupF2P/Close PopupF2PClose");
			Assert.Equal("NoExit", Get<Animator>("Canvas/PopupF2P").CurrentState());
			// Replace turns "Items/Hearts Buy" into the "Items/Hearts/Button Buy" command.
			Run("click " + S + entry.Replace(" ", "/Button "), "frames 10");
			Assert.Equal("Exit", Get<Animator>("Canvas/PopupF2P").CurrentState());
			Assert.Equal(Language.Popus[1], Text("Canvas/PopupF2P/Splash/Text"));
		}
		Assert.Equal(0, Save._Coins);
		Assert.Equal(0, Save._Hearts);
		Assert.False(Save._AzureBuy || Save._Cap1);
		Assert.Equal("White", Save._Scolor);
	}

	[Fact]
	public void WoolColourIsBoughtOnceThenSelectedFreeAndWornInTheGame() {
		StartWithCoins("Colors");
		// The first click buys Azure for 500 and selects it at the same time.
		Click("Colors/Azure", "checkSelect");
		Assert.Equal(9500, Save._Coins);
		Assert.True(Save._AzureBuy);
		Assert.Equal("Azure", Save._Scolor);
		// The selected colour's button is locked and its tile turns green, while the other colours
		// stay clickable and white.
		Assert.False(Get<Button>(S + "Colors/Azure/Button").interactable);
		Assert.Equal(Color.green, Get<Image>(S + "Colors/Azure").color);
		Assert.Equal(Language.Buttons[1], Text(S + "Colors/Azure/Button/Text"));
		Assert.True(Get<Button>(S + "Colors/White/Button").interactable);
		Assert.Equal(Color.white, Get<Image>(S + "Colors/White").color);
		Click("Colors/White", "checkSelect");
		Assert.Equal("White", Save._Scolor);
		Assert.True(Get<Button>(S + "Colors/Azure/Button").interactable);
		// Selecting an owned colour again costs nothing, so the coins stay at 9500.
		Click("Colors/Azure", "checkSelect");
		Assert.Equal(9500, Save._Coins);
		Assert.Contains("<SColor>Azure<", Saved());
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 5");
		// The sheep sprite in the game takes the saved colour's RGB.
		Assert.Equal(new Color(0, 0.706f, 0.941f), Get<SpriteRenderer>("Sheep/Pivot/Sprite").color);
	}

	[Fact]
	public void AccessoryIsBoughtThenWornOrRemovedAndReplacesItsSlot() {
		StartWithCoins("Accessories");
		// Cap1 costs 800; the first click buys and wears it, shown by label Buttons[2].
		Click("Accessories/Cap1", "CeckSelect");
		Assert.Equal(9200, Save._Coins);
		Assert.Equal(1, Save._Cappelli);
		Assert.Equal(Language.Buttons[2], Text(S + "Accessories/Cap1/Button/Text"));
		// Cap2 (1000) takes the same hat slot, so Cap1 drops back to the owned label Buttons[1].
		Click("Accessories/Cap2", "CeckSelect");
		Assert.Equal(2, Save._Cappelli);
		Assert.Equal(Language.Buttons[1], Text(S + "Accessories/Cap1/Button/Text"));
		Assert.Equal(Language.Buttons[2], Text(S + "Accessories/Cap2/Button/Text"));
		// On an owned hat a click wears it if another is worn, and takes it off if it is itself
		// worn, leaving Cappelli at 0.
		Click("Accessories/Cap1", "CeckSelect");
		Assert.Equal(1, Save._Cappelli);
		Click("Accessories/Cap1", "CeckSelect");
		Assert.Equal(0, Save._Cappelli);
		Assert.Equal(Language.Buttons[1], Text(S + "Accessories/Cap1/Button/Text"));
		// Occ1 was never bought, so it keeps the Buttons[0] label.
		Assert.Equal(Language.Buttons[0], Text(S + "Accessories/Occ1/Button/Text"));
		Click("Accessories/Crate", "CeckSelect");
		Assert.True(Save._CrateStartBuy && Save._CrateStart);
		Click("Accessories/Crate", "CeckSelect");
		Assert.False(Save._CrateStart);
		// Cap1 800, Cap2 1000 and the crate 1500 come to 3300, leaving 6700.
		Assert.Equal(10000 - 800 - 1000 - 1500, Save._Coins);
		Assert.Contains("<Cappelli>0<", Saved());
	}

	[Fact]
	public void WornAccessoriesAndStartingCrateShowInTheGame() {
		StartWithCoins("Accessories");
		foreach (string a in new[] { "Occ1", "Boc2", "Cap2", "Crate" }) Click("Accessories/" + a, "CeckSelect");
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 2");
		const string Body = "Sheep/Pivot/Sprite/";
		Assert.Equal("Orange Sunglasses", Get<SpriteRenderer>(Body + "Occhiali").sprite.name);
		Assert.Equal("Pipa", Get<SpriteRenderer>(Body + "Bocca").sprite.name);
		Assert.Equal("Cowboy Hat", Get<SpriteRenderer>(Body + "Cappello").sprite.name);
		// Only the effect of the worn mouth item exists under the mouth sprite.
		Assert.NotNull(GameObject.Find(Body + "Bocca/FX Pipa"));
		Assert.Null(GameObject.Find(Body + "Bocca/FX Sigaro"));
		// The starting crate turns on Cassa's collider and cube, while CassaX's cube stays hidden.
		Assert.True(GameObject.Find("Cassa").GetComponent<BoxCollider2D>().enabled);
		Assert.True(GameObject.Find("Cassa/Cube").GetComponent<MeshRenderer>().enabled);
		Assert.False(GameObject.Find("CassaX/Cube").GetComponent<MeshRenderer>().enabled);
		// A new start on the same save; Xray and Boc3 take over their slots from Occ1 and Boc2.
		Start();
		Run("click " + S + "Accessories Contain");
		foreach (string a in new[] { "Xray", "Boc3" }) Click("Accessories/" + a, "CeckSelect");
		Run("click Canvas/Play ButtonLoadLevel Game", "frames 2");
		Assert.Equal("X-Ray Glasses", Get<SpriteRenderer>(Body + "Occhiali").sprite.name);
		Assert.NotNull(GameObject.Find(Body + "Bocca/FX Sigaro"));
		// With Xray worn, the crate that starts the game is CassaX, with its collider on and
		// Cassa's cube hidden.
		Assert.True(GameObject.Find("CassaX").GetComponent<BoxCollider2D>().enabled);
		Assert.False(GameObject.Find("Cassa/Cube").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void StoreListStartsClosedAndEachPressShowsOrHidesItsItems() {
		Start();
		foreach (string item in new[] { "Items/Hearts", "Upgrades/VitaMax", "Colors/White", "Coins/Pack1", "Free/Video", "Accessories/Crate" })
			Assert.False(Program.Find(S + item).activeSelf);
		// The store panel grows by a fixed height per entry of each open list.
		RectTransform wrap = Get<RectTransform>("Canvas/Store");
		float closed = wrap.sizeDelta.y;
		Run("click " + S + "Items Contain");
		Assert.True(Program.Find(S + "Items/XRay").activeSelf);
		// Items has four entries of 76.5 each, so the panel grows by 306.
		Assert.Equal(closed + 4 * 76.5f, wrap.sizeDelta.y);
		Run("click " + S + "Accessories Contain");
		// Accessories adds ten entries of 77.5, so 775 more.
		Assert.Equal(closed + 4 * 76.5f + 10 * 77.5f, wrap.sizeDelta.y);
		Run("click " + S + "Items Contain");
		Assert.False(Program.Find(S + "Items/Hearts").activeSelf);
		Assert.True(Program.Find(S + "Accessories/Crate").activeSelf);
		// Closing Items removes only its 306, and Accessories stays open.
		Assert.Equal(closed + 10 * 77.5f, wrap.sizeDelta.y);
	}

	[Fact]
	public void CoinPackCreditsOnlyOnThePurchaseEventAndNoAdsStaysLocked() {
		StartWithCoins("Coins");
		Assert.Equal(new[] { "30000", "70000", "160000" }, new[] { 1, 2, 3 }.Select(i => Text(S + "Coins/Pack" + i + "/Amount")));
		Assert.Contains("<Full_Game>false<", Saved());
		// The buy button alone credits nothing; the coins arrive only with the purchase event
		// below.
		Run("click " + S + "Coins/Pack2 Buy_From_Google_Play 1", "frames 10");
		Assert.Equal(10000, Save._Coins);
		StoreEvents.OnMarketPurchase(StoreInfo.CurrencyPacks[1], "", new Dictionary<string, string>());
		// Pack2 gives 70000, so 10000 + 70000 = 80000, saved at once.
		Assert.Equal(80000, Save._Coins);
		Assert.Contains("<Coins>80000<", Saved());
		Run("click " + S + "Coins/NoAds Buy_From_Google_Play 10", "frames 10");
		StoreEvents.OnMarketPurchase(StoreInfo.Goods[0], "", new Dictionary<string, string>());
		// The purchase event for Goods[0] leaves Full_Game false and the coins unchanged.
		Assert.False(Save._Full_Game);
		Assert.Equal(80000, Save._Coins);
	}

	[Fact]
	public void RewardedVideoNeedsInternetAndAVideoThenAddsItsCoins() {
		Start();
		Run("click " + S + "Free Contain", "click " + S + "Free/Video/Button LoadAds");
		// Before internet reachability is set, the button shows Popus[2].
		Assert.Equal(Language.Popus[2], Text("Canvas/Popup/Splash/Text"));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Run("click " + S + "Free/Video/Button LoadAds");
		// With a network but no video ready, it shows Popus[3] and pays nothing.
		Assert.Equal(Language.Popus[3], Text("Canvas/Popup/Splash/Text"));
		Assert.Equal(0, Save._Coins);
		AdColony.MakeVideoAvailable(true, "coins", 400);
		// With a 400-coin video made available, the click pays 400, updates the coin label and
		// shows Popus[4].
		Run("click " + S + "Free/Video/Button LoadAds", "frames 5");
		Assert.Equal(400, Save._Coins);
		Assert.Equal("400", Text("Canvas/Coins"));
		Assert.Equal(Language.Popus[4], Text("Canvas/Popup/Splash/Text"));
	}

	[Fact]
	public void LeaderboardWithNobodySignedInSaysSoAndShowsNothing() {
		Start();
		Run("click Canvas/Settings/Leaderboard ShowLeaderBoardUI");
		// With nobody signed in, the button logs exactly this entry and nothing mentioning
		// "leaderboard".
		Assert.Contains("non sei loggato", World.Log);
		Assert.DoesNotContain(World.Log, l => l.Contains("leaderboard"));
	}
}
