// Scene 1, the menu "NewMM": settings, languages, the store and the missions. The store is built
// before Settings/Language, so the store buttons start before Language fills their labels.
using System.Collections.Generic;
using System.Linq;
using Soomla.Store.CS;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
	/// <summary>Store items: value, price, upgrade prices by level, upgrade effect by level, cap.</summary>
	static readonly (string value, int price, int[] prices, float[] levels, int max)[] Items = {
		("Hearts", 150, null, null, 99), ("Weed", 200, null, null, 99), ("Cocaine", 300, null, null, 99), ("XRay", 1500, null, null, 1),
		("VitaMax", 0, new[] { 1000, 2500, 5000, 0 }, null, 3),
		("Weedup", 0, new[] { 400, 800, 1600, 3200, 6400, 0 }, new[] { 2.4f, 3.2f, 4f, 4.8f, 5.6f, 6.4f }, 5),
		("Cocaineup", 0, new[] { 400, 800, 1600, 3200, 6400, 0 }, new[] { 4f, 5f, 6f, 7f, 8f, 9f }, 5) };
	/// <summary>
	/// White costs 0; every other colour costs 500.
	/// </summary>
	static readonly (string value, int price)[] Wool = { ("White", 0), ("Azure", 500), ("Black", 500), ("Pink", 500), ("Green", 500), ("Violet", 500), ("Orange", 500) };
	/// <summary>Accessories in the order of Language.UtilityNames, then the starting crate: value, slot, id, price.</summary>
	static readonly (string value, string type, int id, int price)[] Accessories = {
		("Cap1", "CA", 1, 800), ("Cap2", "CA", 2, 1000), ("Occ1", "OC", 1, 600), ("Occ2", "OC", 2, 600), ("Xray", "OC", 3, 2000),
		("Boc1", "BO", 1, 500), ("Boc2", "BO", 2, 700), ("Boc3", "BO", 3, 900), ("Occ3", "OC", 4, 600), ("Crate", "CR", 0, 1500) };

	/// <summary>
	/// A store row with a name label, description, price with its icon, and a buy button. The price
	/// and button texts are returned through the out parameters.
	/// </summary>
	static GameObject Entry(string name, Transform parent, out Text price, out Text buy) {
		GameObject go = Ui(name, parent);
		Label("Name", go.transform, name);
		Label("Desc", go.transform);
		price = Label("Price", go.transform);
		Ui("Image", price.transform).AddComponent<Image>();
		GameObject button = Ui("Button", go.transform);
		button.AddComponent<Button>();
		buy = Label("Text", button.transform);
		return go;
	}
	/// <summary>
	/// Every list adds its title to `titles`, so the order of the List calls below (Items,
	/// Upgrades, Colors, Coins, Free, Accessories) is the order of Language.StoreSections.
	/// </summary>
	static Container List(string name, RectTransform wrap, List<Text> titles) {
		GameObject go = Ui(name, wrap);
		go.AddComponent<AudioSource>();
		Container c = go.AddComponent<Container>();
		c.MainWrap = wrap;
		c.Click = Sound("Click", 0.2f);
		titles.Add(Label("Title", go.transform));
		return c;
	}
	/// <summary>
	/// A popup with a splash text and one button per name given; its Animator has Idle, Exit and
	/// NoExit states.
	/// </summary>
	static Animator Popup(string name, Transform parent, params string[] buttons) {
		GameObject go = Ui(name, parent);
		Label("Text", Ui("Splash", go.transform).transform);
		foreach (string b in buttons) Ui(b, go.transform).AddComponent<Button>();
		return Anim(go, "Idle", "Exit", "NoExit");
	}

	public static void Menu() {
		GameObject cam = MainCamera();
		cam.AddComponent<AspectRatio>().Menu = true;
		Music("Menu Music");
		GameObject canvas = Ui("Canvas", null);
		Transform cv = canvas.transform;
		UIMenu menu = canvas.AddComponent<UIMenu>();
		UIManager ui = canvas.AddComponent<UIManager>();
		canvas.AddComponent<AudioSource>().clip = Sound("Dead", 1);
		menu.Menu = Anim(canvas, "Main");
		menu.versione = "1.0";
		Ui("Play", cv).AddComponent<Button>();
		menu.Versiontxt = Label("Version", cv);
		menu.CoinsText = Label("Coins", cv);
		List<Text> sections = new List<Text> { Label("Missions Title", cv), Label("More Coins Title", cv) };

		// the store
		RectTransform wrap = (RectTransform)Ui("Store", cv).transform;
		// The store content is 3000 high.
		wrap.sizeDelta = new Vector2(0, 3000);
		List<Text> titles = new List<Text>(), descs = new List<Text>(), buys = new List<Text>(), colors = new List<Text>(), names = new List<Text>();
		Container items = List("Items", wrap, titles), upgrades = List("Upgrades", wrap, titles);
		List<StoreItem> storeItems = new List<StoreItem>();
		foreach (var it in Items) {
			// A null `prices` marks a plain item. Hearts, Weed, Cocaine and XRay go into Items;
			// VitaMax, Weedup and Cocaineup go into Upgrades.
			GameObject go = Entry(it.value, (it.prices == null ? items : upgrades).transform, out Text price, out Text buy);
			StoreItem si = go.AddComponent<StoreItem>();
			si.Value = it.value; si.Prezzo = it.price; si.Prezzi = it.prices; si.LevelVL = it.levels; si.MaxQuantity = it.max;
			si.Upgrade = it.prices != null;
			si.QuantityText = Label("Quantity", go.transform);
			si.PriceText = price;
			si.buysound = Sound("Buy");
			// XRay's description is skipped, so `descs` gets six entries here and the crate's at
			// the end of the accessories, seven in all. `buys` collects the buy texts of these
			// seven items only.
			if (it.value != "XRay") descs.Add(go.transform.Find("Desc").GetComponent<Text>());
			buys.Add(buy);
			storeItems.Add(si);
		}
		// Where keeps the order of Items, so each container lists its entries as the table does.
		items.Obj = storeItems.Where(s => !s.Upgrade).Select(s => s.transform).ToArray();
		upgrades.Obj = storeItems.Where(s => s.Upgrade).Select(s => s.transform).ToArray();

		Container wool = List("Colors", wrap, titles);
		List<ColorSelector> selectors = new List<ColorSelector>();
		foreach (var w in Wool) {
			GameObject go = Entry(w.value, wool.transform, out Text price, out Text buy);
			go.AddComponent<Image>();
			ColorSelector cs = go.AddComponent<ColorSelector>();
			cs.Value = w.value; cs.Prezzo = w.price; cs.PriceText = price;
			cs.buysound = Sound("Buy"); cs.Spraysound = Sound("Spray");
			colors.Add(go.transform.Find("Name").GetComponent<Text>());
			selectors.Add(cs);
		}
		wool.Obj = selectors.Select(s => s.transform).ToArray();

		Container packs = List("Coins", wrap, titles);
		IAP iap = packs.gameObject.AddComponent<IAP>();
		iap.Moneys = new Text[3];
		for (int i = 0; i < 3; i++) {
			GameObject pack = Ui("Pack" + (i + 1), packs.transform);
			pack.AddComponent<Button>();
			iap.Moneys[i] = Label("Amount", pack.transform);
		}
		GameObject noAds = Ui("NoAds", packs.transform);
		noAds.AddComponent<Button>();
		Text noAdsText = Label("Text", noAds.transform);
		// Every child except the title: Pack1 to Pack3, then NoAds, in creation order.
		packs.Obj = packs.transform.Cast<Transform>().Where(t => t.name != "Title").ToArray();

		Container free = List("Free", wrap, titles);
		GameObject video = Ui("Video", free.transform);
		Text videoText = Label("Text", video.transform);
		GameObject videoButton = Ui("Button", video.transform);
		videoButton.AddComponent<Button>();
		Text show = Label("Text", videoButton.transform);
		video.AddComponent<PlayV4VCAdButton>();
		free.Obj = new[] { video.transform };

		Container acc = List("Accessories", wrap, titles);
		acc.Accessories = true;
		List<Utility> utilities = new List<Utility>();
		foreach (var a in Accessories) {
			GameObject go = Entry(a.value, acc.transform, out Text price, out Text buy);
			go.AddComponent<Image>();
			Utility u = go.AddComponent<Utility>();
			u.Value = a.value; u.Type = a.type; u.TypeID = a.id; u.Prezzo = a.price; u.PriceText = price;
			u.buysound = Sound("Buy"); u.applysound = Sound("Apply");
			// `names` gets all ten accessory names; Language.UtilityNames later takes the first
			// nine, leaving out the crate.
			names.Add(go.transform.Find("Name").GetComponent<Text>());
			utilities.Add(u);
		}
		descs.Add(utilities.Last().transform.Find("Desc").GetComponent<Text>());
		acc.Obj = utilities.Select(u => u.transform).ToArray();

		// settings, with the language button
		Transform settings = Ui("Settings", cv).transform;
		Text settingsText = Label("Text", settings);
		ui.SoundToggle = Ui("SoundToggle", settings).AddComponent<Toggle>();
		ui.MusicToggle = Ui("MusicToggle", settings).AddComponent<Toggle>();
		ui.MVolSli = Ui("MusicSlider", settings).AddComponent<Slider>();
		ui.SVolSli = Ui("SoundSlider", settings).AddComponent<Slider>();
		GameObject gameMusic = Ui("GameMusic", settings);
		gameMusic.AddComponent<Button>();
		menu.MusicSelected = Label("Text", gameMusic.transform);
		Ui("Reset", settings).AddComponent<Button>();
		Ui("Leaderboard", settings).AddComponent<Button>();
		Text[] stats = { Label("Stats", settings), Label("Credits", settings) };
		// In the menu, Gui is the whole canvas; in the game it is the HUD.
		ui.Gui = cv;

		// missions and popups
		MissionPanels(Ui("Missions", cv).transform);
		Animator exit = Popup("Exit", cv, "Yes", "No");
		menu.Exit = exit;
		menu.Popup = Popup("Popup", cv, "Close");
		menu.PopupF2P = Popup("PopupF2P", cv, "Close", "More");
		GameObject voto = Ui("PopupVoto", cv);
		menu.PopupVoto = Anim(voto, "Idle", "Exit", "NoExit");
		Text[] votoTexts = Enumerable.Range(0, 4).Select(i => Label("Text" + i, voto.transform)).ToArray();
		foreach (string b in new[] { "Yes", "Later", "Never" }) Ui(b, voto.transform).AddComponent<Button>();

		// Built last, after every text it is handed exists. It keeps only the first StoreItem,
		// ColorSelector and Utility, not the whole lists.
		GameObject flag = Ui("Language", settings);
		Language lang = flag.AddComponent<Language>();
		lang.flagbtn = flag.AddComponent<Button>();
		Ui("Image", flag.transform).AddComponent<Image>();
		Label("Text", flag.transform);
		lang.flags = new[] { "English", "Italian", "Spanish", "Portuguese", "Russo" }.Select(Art).ToArray();
		lang.Settings = settingsText;
		lang.Exit = exit.transform.Find("Splash/Text").GetComponent<Text>();
		lang.BtnMission = Label("Text", Ui("BtnMission", cv).transform);
		lang.Descs = descs.ToArray();
		lang.SI = storeItems[0];
		lang.CS = selectors[0];
		lang.UButton = utilities[0];
		lang.BTNbuy = buys.ToArray();
		lang.TxtColor = colors.ToArray();
		lang.StoreSections = titles.ToArray();
		lang.MenuSections = sections.ToArray();
		lang.UtilityNames = names.Take(9).ToArray();
		lang.Video = new[] { videoText, show, noAdsText };
		lang.Voto = votoTexts;
		// Index 4 of Accessories is "Xray".
		lang.Descrizione_Utility = utilities[4].transform.Find("Desc").GetComponent<Text>();
		lang.StatsTXT = stats;
	}
}
