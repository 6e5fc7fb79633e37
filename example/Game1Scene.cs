// The Game1 scene: the camera that builds the level from its XML (with every block and fruit
// prefab), follows the dog and catches its fall; the GUI with the goal bar, the goals, booster and
// award dialogs and the boosters bar; the dog with its left and right buttons; the shield and dirt
// pools. The end-of-level dialogs come from Game1Dialogs.
using System.IO;
using UnityEngine;

public static class Game1Scene
{
	public const int GroundLayer = 8, PlayerLayer = 9;
	static readonly string[] Foods = { "Bone1", "Steak2", "Bowl", "Steak1" };
	static readonly string[] Boosters = { "CoinMagnet", "BlockFreeze", "Shield", "FoodMagnet" };

	// CreateBlock's and CreateFruit's prefab indices; 26 is used by neither.
	static readonly string[] BlockNames = { "Block1", "Finnish", "BlockM", "TuiranThree", "DirtBlock", "DirtBlockM",
		"Palm", "JungleBush", "JungleBlock1", "JungleBlock2", "JungleBlockM", "Grass1", "Grass2", "Grass3", "RottenApple",
		"RottenOrange", "RottenBanana", "Monkey1", "Monkey1.5", "MonkeyL1", "MonkeyL1.5", "JungleBlockS1", "JungleBlockS2",
		"JungleBlockSM", "JungleBSLeft", "JungleBSRight", null, "RottenBone", "DeathFish", "Cactus", "DesertBlock1",
		"DesertBlockM", "DesertBlockML", "DesertBlockMR", "Sandstrom", "SandstromML", "SandstromMR", "CactusSmall", "Varpu",
		"DesertBreakBlock" };
	static readonly string[] FruitNames = { "Apple", "Banana", "Orange", "Coin1", "Bone1", "Steak1", "Steak2", "Bowl" };

	public static void Build()
	{
		Kit.Common("ForestMusic");
		GameObject cam = Kit.Camera();
		GameObject gui = Kit.Obj("GUI", cam);
		Game1GUIScript g = gui.AddComponent<Game1GUIScript>();
		g.goGroundBg = Kit.Sprite("GroundBg", null, "ForestGround");
		g.goGroundBg.transform.position = new Vector3(0, -5, 0);
		g.sprGrounds = new[] { Kit.Art("ForestGround"), Kit.Art("DesertGround") };
		g.area1Music = Kit.Clip("ForestMusic", 120);
		g.area2Music = Kit.Clip("JungleMusic", 120);
		g.area3Music = Kit.Clip("DesertMusic", 120);
		g.goLevelText = Kit.Text("LevelText", gui);
		g.goLevelFruits = Kit.Obj("Fruits");
		g.trPlayerSpawn = Kit.Obj("PlayerSpawn", null, -2, -2).transform;
		g.goGoalDialog = GoalBar(gui);
		g.goBoostersUI = BoostersBar(gui);

		JM_PlayerScript dog = Player(gui);
		g.goPlayer = dog.gameObject;
		GameObject booster = BoosterDlg(gui);
		g.goInfoDlg = dog.goInfoDialog = GoalsDlg(gui, booster);
		g.goAwardDlg = AwardDlg(gui);
		g.goCloseCheckPool = new[] { booster, g.goAwardDlg };

		CreateXMLTextFile level = cam.AddComponent<CreateXMLTextFile>();
		level.goPlayer = g.goPlayer;
		level.goBlocksParent = Kit.Obj("Blocks").transform;
		level.goFruitsParent = g.goLevelFruits.transform;
		level.goFruitMsgReceiver = g.goGoalDialog;
		level.levelXML = new TextAsset[GameConsts.Levels.LevelCount];
		for (int i = 0; i < level.levelXML.Length; i++)
		{
			string file = Application.dataPath + level.pathName + Path.DirectorySeparatorChar + "level" + (i + 1) + ".xml";
			level.levelXML[i] = new TextAsset(File.ReadAllText(file)) { name = "level" + (i + 1) };
		}
		level.blockPrefabs = new GameObject[BlockNames.Length];
		for (int i = 0; i < BlockNames.Length; i++) if (BlockNames[i] != null) level.blockPrefabs[i] = Engine.AsPrefab(Block(BlockNames[i]));
		level.fruitPrefabs = new GameObject[FruitNames.Length];
		for (int i = 0; i < FruitNames.Length; i++) level.fruitPrefabs[i] = Engine.AsPrefab(Fruit(FruitNames[i]));

		cam.AddComponent<JM_CameraScript>().player = g.goPlayer.transform;
		GameObject checker = Kit.Obj("PlayerChecker", cam, 0, -7.5f);
		BoxCollider2D box = checker.AddComponent<BoxCollider2D>();
		box.size = new Vector2(12, 1);
		box.isTrigger = true;
		checker.AddComponent<JM_PlayerChecker>().goMsgReceiver = gui;

		GameObject shield = Kit.Sprite("Shield", null);
		shield.AddComponent<Animator>();
		shield.AddComponent<DisableAnimation>();
		Pool("ShieldPool", shield, 2);
		GameObject dirt = Kit.Sprite("DirtExplosion", null);
		dirt.AddComponent<Animator>();
		dirt.AddComponent<DirtExplodeScript>().aClip = Kit.Clip("explode");
		Pool("DirtPool", dirt, 3);

		Game1Dialogs.Build(g);
	}

	static ObjectPooler Pool(string name, GameObject prefab, int amount)
	{
		ObjectPooler pool = Kit.Obj(name).AddComponent<ObjectPooler>();
		pool.pooledObject = Engine.AsPrefab(prefab);
		pool.pooledAmount = amount;
		return pool;
	}

	// The goal bar at the top: each food with its collected (c1 c2) and target (t1 t2) digits, and
	// the coins with theirs.
	static GameObject GoalBar(GameObject gui)
	{
		GameObject bar = Kit.Obj("GoalDialog", gui, -2.33f, 4.66f);
		GoalDialogScript s = bar.AddComponent<GoalDialogScript>();
		s.numbers = new Sprite[10];
		for (int i = 0; i < 10; i++) s.numbers[i] = Kit.Art(i.ToString());
		s.objPos = new Vector3[5];
		for (int i = 0; i < 5; i++) s.objPos[i] = new Vector3(i * 0.9f, 0, 0);
		s.goObjects = new GameObject[Foods.Length];
		for (int i = 0; i < Foods.Length; i++)
		{
			s.goObjects[i] = Kit.Sprite(Foods[i], bar);
			GameObject digits = Kit.Obj("Digits", s.goObjects[i]);
			foreach (string d in new[] { "c1", "c2", "t1", "t2" }) Kit.Sprite(d, digits, "0");
		}
		s.goCoins = Kit.Sprite("Coins", bar, "Coin");
		s.coinD1 = Kit.Sprite("d1", s.goCoins, "0").transform;
		s.coinD2 = Kit.Sprite("d2", s.goCoins, "0").transform;
		s.goDoubleCoinSprite = Kit.Sprite("DoubleCoins", bar);
		return bar;
	}

	static GameObject BoostersBar(GameObject gui)
	{
		GameObject bar = Kit.Obj("BoostersUI", gui, -2.3f, 4);
		BoostersUI s = bar.AddComponent<BoostersUI>();
		s.goBoosters = new GameObject[4];
		for (int i = 0; i < 4; i++) s.goBoosters[i] = Kit.Sprite(Boosters[i], bar);
		return bar;
	}

	// The dog: a solid circle to land with, a trigger body on the player layer that foods, hazards
	// and the flag look for, a ground check at its feet, and the left and right buttons.
	static JM_PlayerScript Player(GameObject gui)
	{
		GameObject go = Kit.Obj("Player", null, -2, -2);
		go.tag = "Player";
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.gravityScale = 3;
		body.fixedAngle = true;
		JM_PlayerScript s = go.AddComponent<JM_PlayerScript>();
		s.cc2D = go.AddComponent<CircleCollider2D>();
		s.playerSprite = Kit.Sprite("Sprite", go, "Dog");
		s.playerSprite.AddComponent<Animator>();
		GameObject collider = Kit.Obj("ColliderBody", go);
		collider.layer = PlayerLayer;
		collider.AddComponent<CircleCollider2D>().isTrigger = true;
		s.groundCheck = Kit.Obj("GroundCheck", go, 0, -0.5f).transform;
		s.whatIsGround = 1 << GroundLayer;
		s.goNinjaMask = Kit.Sprite("NinjaMask", go);
		s.goNinjaRope = Kit.Sprite("NinjaRope", go);
		s.goGUI = gui;
		s.goLeft = Kit.Button("LeftButton", gui, gui);
		s.goRight = Kit.Button("RightButton", gui, gui);
		s.lmask = Kit.ButtonMask;
		GameObject leafs = Kit.Sprite("DeathLeafs", null);
		s.goDeathLeafs = Engine.AsPrefab(leafs);
		go.SetActive(false);
		return s;
	}

	// LEVEL N, the hint, the flag and food targets, the things to avoid, stars, best score, the
	// four boosters and the play and exit buttons.
	static GameObject GoalsDlg(GameObject gui, GameObject boosterDlg)
	{
		GameObject dlg = Kit.Obj("LvlGoalsDlg", gui);
		LvlGoalsDlgScript s = dlg.AddComponent<LvlGoalsDlgScript>();
		s.sortingLayer = GameSortingLayers.DialogInfo;
		s.goBoosterInfo = boosterDlg;
		s.goLevelText = Kit.Text("LevelText", dlg);
		s.goInfoLines = new[] { Kit.Text("Info", dlg) };
		s.goTargets = Targets(dlg);
		string[] avoid = { "Nothing", "RottenBone", "Monkey", "DeathFish", "DirtBlock", "Sandstrom", "DesertBreakBlock" };
		s.goAvoidObjects = new GameObject[avoid.Length];
		for (int i = 0; i < avoid.Length; i++) s.goAvoidObjects[i] = Kit.Sprite(avoid[i], dlg, i == 0 ? "NothingToAvoid" : null);
		s.goStars = new[] { Kit.Sprite("Star1", dlg, "Star"), Kit.Sprite("Star2", dlg, "Star"), Kit.Sprite("Star3", dlg, "Star") };
		s.goScoreText = Kit.Text("ScoreText", dlg);
		s.posX2 = X2; s.posX3 = X3; s.posX4 = X4; s.posX5 = X5;
		s.sBoosterSelected = Kit.Art("BoosterSelected");
		s.sBoosterUnSelected = Kit.Art("BoosterUnselected");
		s.goBoosters = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject b = s.goBoosters[i] = Kit.Sprite("Booster" + (i + 1), dlg, Boosters[i]);
			Kit.Sprite("Inactive", b, "Locked");
			GameObject active = Kit.Button("ActiveBooster" + (i + 1), b, dlg);
			Kit.Sprite("Bg", active, "BoosterUnselected");
			Kit.Text("CountTxt", active);
			Kit.Text("Txt", Kit.Button("Boosters" + (i + 1) + "Btn", active, dlg), "Select");
		}
		Kit.Button("PlayButton", dlg, dlg);
		Kit.Button("ExitButton", dlg, dlg);
		Kit.Slide(dlg, gui);
		dlg.SetActive(false);
		return dlg;
	}

	// Where a goals or failed dialog puts its 2, 3, 4 or 5 targets.
	public static readonly float[] X2 = { -0.8f, 0.8f }, X3 = { -1.6f, 0, 1.6f }, X4 = { -2.1f, -0.7f, 0.7f, 2.1f }, X5 = { -2.4f, -1.2f, 0, 1.2f, 2.4f };

	// The flag and each food, with the text of its target or result.
	public static GameObject[] Targets(GameObject dlg)
	{
		GameObject[] targets = new GameObject[1 + Foods.Length];
		for (int i = 0; i < targets.Length; i++)
		{
			targets[i] = Kit.Sprite(i == 0 ? "Flag" : Foods[i - 1], dlg);
			Kit.Text("ResultText", targets[i]);
		}
		return targets;
	}

	// A booster's name, info, count and price, with the buttons to buy one or go to the coin shop.
	static GameObject BoosterDlg(GameObject gui)
	{
		GameObject dlg = Kit.Obj("BoosterDlg", gui);
		BoosterDlgScript s = dlg.AddComponent<BoosterDlgScript>();
		s.sortingLayer = GameSortingLayers.BoosterInfo;
		s.goBoosterName = Kit.Text("Name", dlg);
		Kit.Text("Header", s.goBoosterName);
		s.goHeaderSprite = Kit.Sprite("HeaderSprite", dlg);
		s.goInfoText = Kit.Text("InfoText", dlg);
		s.goCountText = Kit.Text("CountText", dlg);
		s.goPrice = Kit.Text("Price", dlg);
		s.goCoinsUI = Kit.CoinsUI(dlg, 2, 3);
		s.sprBoosters = new Sprite[4];
		for (int i = 0; i < 4; i++) s.sprBoosters[i] = Kit.Art(Boosters[i]);
		s.goBuyButtonSprite = Kit.Sprite("BuySprite", Kit.Button("BuyButton", dlg, dlg));
		Kit.Button("PlusBtn", dlg, dlg);
		Kit.Button("ExitButton", dlg, dlg);
		Kit.Slide(dlg, gui);
		dlg.SetActive(false);
		return dlg;
	}

	static GameObject AwardDlg(GameObject gui)
	{
		GameObject dlg = Kit.Obj("AwardDlg", gui);
		AwardDlgScript s = dlg.AddComponent<AwardDlgScript>();
		s.sortingLayer = GameSortingLayers.Award;
		s.goInfoText = Kit.Text("InfoText", dlg);
		s.goSprite = Kit.Sprite("Sprite", dlg);
		s.goAwardSprite = new[] { Kit.Art("JunglePass"), Kit.Art("DesertPass"), Kit.Art(Boosters[0]), Kit.Art(Boosters[1]), Kit.Art(Boosters[2]), Kit.Art(Boosters[3]) };
		Kit.Button("ExitButton", dlg, dlg);
		Kit.Slide(dlg);
		dlg.SetActive(false);
		return dlg;
	}

	// A block prefab (2 wide, on the ground layer; "…M" ones move, dirt ones crumble), the flag, a
	// hazard, a monkey with its rotten fruit or a sandstorm, by CreateBlock's and CreateFruit's name.
	static GameObject Block(string name)
	{
		GameObject go = Kit.Sprite(name, null);
		int player = 1 << PlayerLayer;
		if (name.StartsWith("Monkey"))
		{
			Animator anim = go.AddComponent<Animator>();
			anim.events["ThrowRight"] = "ThrowEnd";
			go.AddComponent<VisibleCtrl>();
			MonkeyThrow m = go.AddComponent<MonkeyThrow>();
			m.facingRight = !name.StartsWith("MonkeyL");
			m.throwInterval = name.EndsWith("1.5") ? 1.5f : 1;
			go = Kit.Sprite("RottenFruit", go);
		}
		if (name.StartsWith("Monkey") || name.StartsWith("Rotten") || name == "DeathFish" || name.StartsWith("Sandstrom"))
		{
			RottenFruitCollider r = go.AddComponent<RottenFruitCollider>();
			r.aClip = Kit.Clip("hit");
			r.layermask = player;
			if (name.StartsWith("Sandstrom"))
			{
				go.AddComponent<AudioSource>().clip = Kit.Clip("Sandstorm", 5);
				go.AddComponent<SandstromMove>().speed = name.EndsWith("ML") ? -1 : name.EndsWith("MR") ? 1 : 0;
			}
			return go.transform.root.gameObject;
		}
		go.layer = GroundLayer;
		go.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.5f);
		if (name == "Finnish")
		{
			FlagColliderScript f = go.AddComponent<FlagColliderScript>();
			f.aClip = Kit.Clip("finish");
			f.layermask = player;
			Kit.Obj("FlagCollider", go, 0, 0.75f);
			GameObject particle = Kit.Obj("Particle System", go);
			particle.AddComponent<ParticleSystem>();
			particle.AddComponent<MeshRenderer>();
		}
		if (name.StartsWith("Dirt") || name.Contains("Break"))
		{
			go.tag = "Dirt";
			DirtBlockScript d = go.AddComponent<DirtBlockScript>();
			d.dirtSprites = new[] { Kit.Art("Dirt0"), Kit.Art("Dirt1"), Kit.Art("Dirt2") };
			d.freezeSprite = Kit.Art("DirtFrozen");
			Kit.Obj("AnimObj", go).AddComponent<ParticleSystem>();
		}
		if (name.EndsWith("M") || name.EndsWith("ML") || name.EndsWith("MR"))
		{
			JM_BlockScript m = go.AddComponent<JM_BlockScript>();
			if (name.EndsWith("ML")) m.rightMax = 0;
			if (name.EndsWith("MR")) m.leftMax = 0;
		}
		return go;
	}

	// A coin or food: FruitCollider on the root, its sprite under Body (VisibleCoin or VisibleFruit
	// look two levels up) and, for foods, the Shine1 that VisibleFruit turns on and off.
	static GameObject Fruit(string name)
	{
		GameObject go = Kit.Obj(name);
		FruitCollider f = go.AddComponent<FruitCollider>();
		f.aClip = Kit.Clip("collect");
		f.aMagnetClip = Kit.Clip("magnet");
		f.layermask = 1 << PlayerLayer;
		GameObject sprite = Kit.Sprite("Sprite", Kit.Obj("Body", go), name);
		if (name == "Coin1")
		{
			sprite.AddComponent<VisibleCoin>();
			return go;
		}
		ShineRotate shine = Kit.Sprite("Shine1", go, "Shine").AddComponent<ShineRotate>();
		shine.trSprite1 = shine.transform;
		shine.trSprite2 = sprite.transform;
		sprite.AddComponent<VisibleFruit>();
		return go;
	}
}
