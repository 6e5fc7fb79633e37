// The Map scene: the 30 levels and 29 paths on a scrolling path with the area scores and the
// jungle and desert pass signs, the level change fade, the coin shop and pass dialogs, the coins
// counter and Escape handling.
using UnityEngine;

public static class MapScene
{
	public static void Build()
	{
		Kit.Common("MapMusic");
		Kit.Camera();
		GameObject gui = Kit.Obj("MapGUI");
		MapGUIScript map = gui.AddComponent<MapGUIScript>();
		Kit.CoinsUI(gui, 2, 3.5f);
		Kit.Button("PlusBtn", gui, gui);
		Kit.Button("BackButton", gui, gui);

		GameObject path = Kit.Obj("Path", gui);
		map.trPath = path.transform;
		VerticalSmoothScroll scroll = path.AddComponent<VerticalSmoothScroll>();
		scroll.goMoveGroup = path;
		scroll.bottomPosition = 1.22f;
		Kit.Text("Tuiran Forest Score", path);
		Kit.Text("Ruskon Jungle Score", path);
		Kit.Text("Nallikari Desert Score", path);
		map.goMapTomato = Kit.Sprite("MapTomato", path);
		map.sPathActive = Kit.Art("PathActive");
		map.sPathUnActive = Kit.Art("PathUnActive");
		map.goPaths = new GameObject[29];
		for (int i = 0; i < 29; i++) map.goPaths[i] = Kit.Sprite("Path" + (i + 1), path, "PathUnActive");
		map.goLevels = new GameObject[30];
		Sprite level = Kit.Art("LevelActive"), star = Kit.Art("StarActive");
		for (int i = 0; i < 30; i++) map.goLevels[i] = Level(i + 1, path, gui, level, star);
		map.goJunglePass = PassSign("JunglePass", path, gui);
		map.goDesertPass = PassSign("DesertPass", path, gui);

		// Active at start: its Awake hides it until a level is chosen.
		map.goLevelChangeDlg = Kit.Obj("LevelChangeDlg");
		map.goLevelChangeDlg.AddComponent<LevelChangeDlg>();
		Kit.Sprite("Background", map.goLevelChangeDlg);

		map.goCoinShopDlg = CoinShop();
		map.goPassDlg = Pass(gui, map.goCoinShopDlg);

		DlgClosePool close = Kit.Obj("DlgClosePool").AddComponent<DlgClosePool>();
		close.goCloseCheckPool = new[] { map.goCoinShopDlg, map.goPassDlg };
		close.goEscReceiver = gui;
	}

	static GameObject Level(int n, GameObject path, GameObject gui, Sprite level, Sprite star)
	{
		GameObject go = Kit.Button("MapButton" + n, path, gui, true);
		go.AddComponent<SpriteRenderer>().sprite = Kit.Art("LevelUnActive");
		LvlPathScript lp = go.AddComponent<LvlPathScript>();
		lp.level = n;
		lp.sActiveLevel = level;
		lp.sActiveStar = star;
		GameObject active = Kit.Obj("Active", go);
		for (int s = 1; s <= 3; s++) Kit.Sprite("Star" + s, active, "StarUnActive");
		Kit.Text("Num", go, n.ToString());
		return go;
	}

	// A pass sign on the path: its button ("JunglePassDlg"/"DesertPassDlg") holds the star target.
	static GameObject PassSign(string name, GameObject path, GameObject gui)
	{
		GameObject sign = Kit.Sprite(name, path);
		Kit.Text("Target Text", Kit.Button(name + "Dlg", sign, gui));
		return sign;
	}

	public static GameObject CoinShop()
	{
		GameObject dlg = Kit.Obj("CoinShopDlg");
		CoinShopScript s = dlg.AddComponent<CoinShopScript>();
		s.sortingLayer = GameSortingLayers.Shop;
		GameObject b = Kit.Button("BuyButton1", dlg, dlg);
		s.goStackOfCoinsPrice = Kit.Text("Price", b);
		s.goStackOfCoinsCount = Kit.Text("Count", b);
		b = Kit.Button("BuyButton2", dlg, dlg);
		s.goPileOfCoinsPrice = Kit.Text("Price", b);
		s.goPileOfCoinsCount = Kit.Text("Count", b);
		b = Kit.Button("BuyButton3", dlg, dlg);
		s.goBagOfCoinsPrice = Kit.Text("Price", b);
		s.goBagOfCoinsCount = Kit.Text("Count", b);
		Kit.Button("ExitButton", dlg, dlg);
		Kit.Slide(dlg);
		dlg.SetActive(false);
		return dlg;
	}

	// Its closing tells the GUI (OnDlgClosed), which then shows the opened area.
	static GameObject Pass(GameObject gui, GameObject coinShop)
	{
		GameObject dlg = Kit.Obj("PassDlg");
		PassDlgScript p = dlg.AddComponent<PassDlgScript>();
		p.sortingLayer = GameSortingLayers.DialogsTop;
		p.goCloseMsgReceiver = gui;
		p.goCoinShop = coinShop;
		p.goPassHeader = Kit.Text("Header", dlg);
		p.goPassHeaderShadow = Kit.Text("HeaderShadow", dlg);
		p.goPassInfo = Kit.Text("Info", dlg);
		p.goStarsTotal = Kit.Text("StarsTotal", dlg);
		p.goPassSprite1 = Kit.Sprite("PassSprite1", dlg);
		p.goPassSprite2 = Kit.Sprite("PassSprite2", dlg);
		p.sprPass = new[] { Kit.Art("PassJungle"), Kit.Art("PassDesert") };
		p.goPrice = Kit.Text("Price", Kit.Button("BuyButton", dlg, dlg));
		Kit.Button("ExitButton", dlg, dlg);
		Kit.Slide(dlg);
		dlg.SetActive(false);
		return dlg;
	}
}
