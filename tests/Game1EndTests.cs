using System.IO;
using UnityEngine;
using Xunit;

// The level's end, pause and Escape, the rate prompt and the level
// layout save, driven through the host's commands on Game1.
public class Game1EndTests
{
	const string Finish = "hold RightButton 0.06|hold RightButton 0.16|wait 1|hold LeftButton 0.16|wait 1";

	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static GameManager Gm { get { return GameManager.Instance; } }

	static void Reach(int level)
	{
		for (int i = 2; i <= level; i++) Game.Player.SetMaxLevel(i);
	}

	// Opens the complete dialog for the current level with these results, as OnLevelFinish does.
	static string Complete(float used, int coins, int foods)
	{
		Gm.usedTime = used;
		Gm.coinsCollected = coins;
		Gm.resourcesCollected = foods;
		GameObject.Find("GUI").GetComponent<Game1GUIScript>().goCompleteDialog.SetActive(true);
		return Game.Run("wait 2", "show LevelCompleteDlg");
	}

	[Fact]
	public void CompletingALevelShowsResultsSavesAndGoesOn()
	{
		Game.Start();
		Game.Player.IncreaseResourcesCollected(147);
		Game.Run("tap GoogleSignInButton", "tap PlayBtn", "tap MapButton1");
		string done = Game.Run("tap PlayButton") + Game.Run(Finish.Split('|')) + Game.Run("wait 1", "show LevelCompleteDlg");
		foreach (string s in new[] { "Banner hidden\nBanner shown", "Score ", "LEADERBOARD_ID_TUIRAN_FOREST", "LevelText \"LEVEL 1\"", "TwoStarTime \"00:14.00\"",
			"ThreeStarTime \"00:07.00\"", "Coins \"2\"", "Statement \"EXCELLENT!\"", "NewHighScore", "Star3", "NextButton",
			"COLLECT_150 progress 100\n", "COLLECT_300 progress 50\n" })
			Assert.Contains(s, done);
		Assert.Contains("Purchase Failed!", Game.Run("tap DoubleCoinsBtn", "tap BuyButton", "show NotePool"));
		Assert.False(Shown("DoubleCoinsDlg"));
		Assert.Contains("LevelText \"LEVEL 2\"", Game.Run("tap NextButton", "show LvlGoalsDlg"));
		Assert.Equal("ForestMusic", GameObject.Find("GameMusic").audio.clip.name);
		Complete(5, 0, 0);
		Assert.Contains("LevelText \"LEVEL 2\"", Game.Run("tap ReplayButton", "show LvlGoalsDlg"));
		Complete(5, 0, 0);
		Assert.Contains("Scene: Map", Game.Run("tap MapButton", "show PlusBtn"));
		Game.NewGameManager();
		Assert.Equal(2, Game.Player.MaxLevel);
		Assert.Equal(3, Game.Player.GetLevelStars(1));
	}

	[Fact]
	public void StarsAndScoreComeFromTimeCoinsAndFoodsAgainstTheStoredScore()
	{
		Game.Start();
		Game1Tests.Open(1);
		Gm.targetTime1 = 20; Gm.targetTime2 = 15; Gm.targetTime3 = 5;
		string shown = Complete(10, 10, 3);
		Assert.Contains("Score \"14300\"", shown);
		Assert.Contains("Statement \"VERY GOOD!\"", shown);
		Assert.Contains("NewHighScore", shown);
		Assert.Equal(2, Game.Player.GetLevelStars(1));

		Game.Player.SetDoubleCoins(true);
		Gm.goalScript.gameObject.SetActive(true);
		GameObject.Find("LevelCompleteDlg").SetActive(false);
		shown = Complete(25, 10, 3);
		Assert.Contains("Score \"800\"", shown);
		Assert.Contains("Statement \"GOOD!\"", shown);
		Assert.DoesNotContain("NewHighScore", shown);
		Assert.DoesNotContain("DoubleCoinsBtn", shown);
		Assert.Equal(14300, Game.Player.GetLevelScore(1));
	}

	[Fact]
	public void PassesAreAwardedAt26And54StarsOnlyOnceAndNextHidesAtTheReachedLevel()
	{
		Game.Start();
		Reach(10);
		for (int i = 1; i <= 9; i++) Game.Player.SetLevelScore(i, 3, 100);
		Game.Player.AwardCoinMagnetShown = true;
		Game1Tests.Open(10);
		Game.Run("tap PlayButton");
		string shown = Complete(1, 0, 0) + Game.Show("AwardDlg");
		Assert.Contains("Jungle", shown);
		Assert.DoesNotContain("NextButton", shown);
		Assert.True(Game.Player.JunglePass);

		Game.Player.SetJunglePass(false);
		GameObject.Find("LevelCompleteDlg").SetActive(false);
		Game.Run("tap AwardDlg/ExitButton");
		Complete(1, 0, 0);
		Assert.False(Shown("AwardDlg"));
		Assert.False(Game.Player.JunglePass);

		Game.Player.SetJunglePass(true);
		Reach(20);
		for (int i = 11; i <= 19; i++) Game.Player.SetLevelScore(i, 3, 100);
		Gm.currentLevel = 20;
		GameObject.Find("LevelCompleteDlg").SetActive(false);
		Assert.Contains("Desert", Complete(1, 0, 0) + Game.Show("AwardDlg"));
		Assert.True(Game.Player.DesertPass);
		Game1Tests.Open(20);
		Assert.Equal("JungleMusic", GameObject.Find("GameMusic").audio.clip.name);
	}

	[Fact]
	public void AFallOrTheFlagWithoutTargetsFailsWithEachResult()
	{
		Game.Start();
		Game1Tests.Open(1);
		string failed = Game.Run("tap PlayButton", "hold RightButton 0.5", "wait 2", "show LevelFailedDlg");
		Assert.Contains("Flag [Flag]\n    ResultText \"0/1\"", failed);
		Assert.Matches("Bone1 \\[Bone1\\]\n    ResultText \"[0-2]/3\"", failed);
		Assert.Contains("LevelText \"LEVEL 1\"", Game.Run("tap ReplayButton", "show LvlGoalsDlg"));

		Game1Tests.Open(1, Game1Tests.Xml("block Block1 -2 -4", "block Finnish -2 -2", "fruit Bone1 2 3"));
		failed = Game.Run("tap PlayButton", "wait 2", "show LevelFailedDlg");
		Assert.Contains("Flag [Flag]\n    ResultText \"1/1\"", failed);
		Assert.Contains("Bone1 [Bone1]\n    ResultText \"0/1\"", failed);
		Assert.Contains("Scene: Map", Game.Run("tap MapButton", "show PlusBtn"));
	}

	[Fact]
	public void PauseResumesReplaysAndLeavesAndEscapeClosesTheTopDialog()
	{
		Game.Start();
		Reach(5);
		Game.Player.AwardCoinMagnetShown = true;
		Game1Tests.Open(1);
		Game.Run("tap PlayButton", "tap PauseBtn");
		Assert.False(Shown("Player"));
		string pause = Game.Run("tap BtnAudio", "show PauseDlg");
		Assert.Contains("LevelText \"LEVEL 1\"", pause);
		Assert.Contains("Text \"Sounds Off\"", pause);
		Game.Run("tap ResumeButton");
		Assert.True(Shown("Player") && !Shown("PauseDlg"));
		Assert.Contains("PlayButton", Game.Run("tap PauseBtn", "tap ReplayButton", "show LvlGoalsDlg"));

		Game.Run("tap ActiveBooster1", "key escape");
		Assert.False(Shown("BoosterDlg"));
		Assert.Equal("Game1", Engine.sceneName);
		Game.Run("tap PlayButton", "tap PauseBtn", "tap MapButton");
		Assert.Equal("Map", Engine.sceneName);
		Game1Tests.Open(1);
		Game.Run("tap PlayButton", "key escape");
		Assert.Equal("Map", Engine.sceneName);
	}

	[Fact]
	public void TheRatePromptComesAfterFiveNextLevelsFromLevelFiveUntilDontAskAgain()
	{
		Game.Start();
		Reach(7);
		Game.Player.AwardCoinMagnetShown = true;
		Game1Tests.Open(5);
		for (int i = 0; i < 4; i++) { Complete(5, 0, 0); Game.Run("tap ReplayButton"); Gm.RateCounter++; }
		Complete(5, 0, 0);
		Game.Run("tap NextButton");
		Assert.True(Shown("RateDlg"));
		Assert.Contains("Check", Game.Run("tap CheckBox", "show RateDlg"));
		Assert.Contains("OpenURL market://details?id=com.ixdano.happydogjump", Game.Run("tap SureButton"));
		Assert.False(Shown("RateDlg"));
		Game.NewGameManager();
		Assert.True(Game.Player.DontRateAgain());

		Gm.RateCounter = 10;
		Complete(5, 0, 0);
		Game.Run("tap NextButton");
		Assert.False(Shown("RateDlg"));
	}

	[Fact]
	public void TheCheckBoxIsSavedOnlyWhenChangedAndNotNowCloses()
	{
		Game.Start();
		Game1Tests.Open(1);
		GameObject rate = GameObject.Find("GUI").GetComponent<Game1GUIScript>().goRateDialog;
		rate.SetActive(true);
		File.Delete(Path.Combine(Game.SaveDir, "objB.data"));
		Game.Run("tap NotNowButton");
		Assert.False(File.Exists(Path.Combine(Game.SaveDir, "objB.data")));
		rate.SetActive(true);
		Game.Run("tap CheckBox", "tap NotNowButton");
		Assert.False(rate.activeSelf);
		Game.NewGameManager();
		Assert.True(Game.Player.DontRateAgain());
	}

	[Fact]
	public void SaveXMLWritesTheLayoutThatLoadsBackTheSame()
	{
		Game.Start();
		Game1Tests.Open(1);
		GameObject.Find("Blocks").transform.GetChild(0).localPosition = new Vector3(1.5f, -4, 0);
		Game.Run("send Main Camera SaveXML");
		string xml = File.ReadAllText(Path.Combine(Game.LevelsDir, "level1.xml"));
		Assert.Contains("<name>Block1</name><x>1.5</x><y>-4</y>", xml.Replace("\n", "").Replace(" ", ""));
		Assert.Contains("<orange>0</orange>", xml);

		string before = Layout();
		Game1Tests.Open(1);
		Assert.Equal(before, Layout());
		Assert.Equal(1.5f, GameObject.Find("Blocks").transform.GetChild(0).localPosition.x);
	}

	[Fact]
	public void AnEntryWhoseCoordinateDoesNotParseIsSkipped()
	{
		Game.Start();
		Game1Tests.Open(1, Game1Tests.Xml("block Block1 -2 -4", "block Block1 one -2", "fruit Bone1 1 x", "fruit Coin1 1 1"));
		Assert.Equal(1, GameObject.Find("Blocks").transform.childCount);
		Assert.Equal(1, GameObject.Find("Fruits").transform.childCount);
		Assert.False(Gm.goalScript.IsTarget("Bone1"));
	}

	static string Layout()
	{
		string s = "";
		foreach (string parent in new[] { "Blocks", "Fruits" })
			foreach (Transform t in GameObject.Find(parent).transform) s += t.name + t.localPosition + ";";
		return s;
	}
}
