using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// Game1 builds level N from its XML and opens the goals dialog; the dog climbs the
// level to the flag. Game1 is opened as the Map does it: currentLevel, then LoadLevel.
public class Game1Tests
{
	// Opens Game1 on the level, after writing xml as its file when given.
	internal static string Open(int level, string xml = null)
	{
		if (xml != null) File.WriteAllText(Path.Combine(Game.LevelsDir, "level" + level + ".xml"), xml);
		GameManager.Instance.currentLevel = level;
		Application.LoadLevel("Game1");
		return Game.Run("wait 1");
	}

	// A level file of entries such as "block Block1 -2 -4" or "fruit Bowl 0 1".
	internal static string Xml(params string[] entries)
	{
		StringBuilder sb = new StringBuilder("<Level><LevelData><name>t</name><info1>Test</info1><info2/><info3/></LevelData>");
		sb.Append("<targets><orange>0</orange><apple>0</apple><banana>0</banana><time1>9</time1><time2>6</time2><time3>3</time3></targets>");
		foreach (string e in entries)
		{
			string[] w = e.Split(' ');
			sb.Append($"<{w[0]}><name>{w[1]}</name><x>{w[2]}</x><y>{w[3]}</y><z>0</z></{w[0]}>");
		}
		return sb.Append("</Level>").ToString();
	}

	static GoalDialogScript Goals { get { return GameObject.Find("GoalDialog").GetComponent<GoalDialogScript>(); } }

	[Fact]
	public void LevelStartShowsGoalsAwardAndBoosters()
	{
		Game.Start();
		for (int i = 2; i <= 5; i++) Game.Player.SetMaxLevel(i);
		Game.Player.SetLevelScore(5, 2, 1500);
		Game.Player.IncreaseCoins(100);
		Open(5);
		string shown = Game.Show("AwardDlg") + Game.Show("LvlGoalsDlg");
		Assert.Contains("Coin Magnet Booster is now unlocked!", shown);
		foreach (string s in new[] { "\"LEVEL 5\"", "\"Rotten bones knock the dog out.\"", "Flag [Flag]\n    ResultText \"x 1\"",
			"Bone1 [Bone1]\n    ResultText \"x 2\"", "Steak1 [Steak1]\n    ResultText \"x 2\"", "  RottenBone", "  DirtBlock",
			"Star2", "ScoreText \"1500\"", "CountTxt \"6\"", "Booster2 [BlockFreeze]\n    Inactive" })
			Assert.Contains(s, shown);
		Assert.DoesNotContain("Bowl", shown);
		Assert.DoesNotContain("Star3", shown);

		shown = Game.Run("tap AwardDlg/ExitButton", "tap Boosters1Btn", "show Booster1");
		Assert.Contains("Bg [BoosterSelected]", shown);
		Assert.Contains("Txt \"Unselect\"", shown);
		Assert.Contains("Txt \"Select\"", Game.Run("tap Boosters1Btn", "show Booster1"));
		Game.Run("tap Boosters1Btn");
		shown = Game.Run("tap ActiveBooster1", "tap BuyButton", "show BoosterDlg");
		Assert.Contains("Name \"Coin Magnet\"", shown);
		Assert.Contains("CountText \"7\"", shown);
		Assert.Contains("CountTxt \"7\"", Game.Run("tap BoosterDlg/ExitButton", "show Booster1"));
		Assert.Equal(60, Game.Player.Coins);

		shown = Game.Run("tap PlayButton", "show");
		Assert.DoesNotContain("LvlGoalsDlg", shown);
		Assert.Contains("BoostersUI\n      CoinMagnet", shown);
		Assert.Contains("\nPlayer\n", shown);
		Assert.Equal(6, Game.Player.MagnetCount);
	}

	[Fact]
	public void Level1IsClimbedToTheFlagWithItsGoalsMet()
	{
		Game.Start();
		Open(1);
		Game.Run("tap PlayButton", "hold RightButton 0.06", "hold RightButton 0.16", "wait 1", "hold LeftButton 0.16", "wait 1");
		string shown = Game.Show();
		Assert.Contains("LevelCompleteDlg", shown);
		Assert.Contains("Bone1 [Bone1]\n        Digits\n          c2 [3]\n          t1 [3]", shown);
		Assert.Contains("Fruits\nPlayerSpawn", shown);
		Assert.Equal(2, Game.Player.MaxLevel);
		Assert.Equal(2, Game.Player.Coins);
		Assert.True(Camera.main.transform.position.y > 8);
	}

	[Fact]
	public void UnknownNamesCreateNothingAndTheGoalsShowOnlyTheLevelsTargetsAndHazards()
	{
		Game.Start();
		File.WriteAllText(Path.Combine(Game.LevelsDir, "level2.xml"), Xml("block Block1 -2 -4", "fruit Coin1 0 0"));
		Open(1, Xml("block Block1 -2 -4", "block Rock 0 0", "block DirtBlock 2 0", "fruit Bowl 0 1", "fruit Pear 0 2", "fruit Monkey1 2 2"));
		Assert.Equal(2, GameObject.Find("Blocks").transform.childCount);
		Assert.Equal(1, Camera.main.GetComponent<CreateXMLTextFile>().LvlObjCount);
		string shown = Game.Show("LvlGoalsDlg");
		foreach (string s in new[] { "Bowl [Bowl]\n    ResultText \"x 1\"", "  Monkey", "  DirtBlock" }) Assert.Contains(s, shown);
		foreach (string s in new[] { "Bone1", "Steak", "Nothing", "RottenBone", "Sandstrom", "Pear", "Rock" }) Assert.DoesNotContain(s, shown);

		shown = Open(2) + Game.Show("LvlGoalsDlg");
		Assert.Contains("Nothing [NothingToAvoid]", shown);
		Assert.DoesNotContain("Bowl", shown);
		Assert.DoesNotContain("Monkey", shown);
	}

	[Fact]
	public void ABoosterThePlayerHasNoneOfOrTheLevelDoesNotNeedCannotBeSelected()
	{
		Game.Start();
		Game.Player.SetJunglePass(true);
		for (int i = 2; i <= 15; i++) Game.Player.SetMaxLevel(i);
		for (int i = 0; i < 6; i++) Game.Player.DecreaseMagnetCount();
		GameManager.Instance.Booster1 = GameManager.Instance.Booster2 = true;
		Open(15);
		string shown = Game.Run("tap AwardDlg/ExitButton", "show LvlGoalsDlg");
		Assert.Contains("ActiveBooster1\n      Bg [BoosterUnselected]\n      CountTxt \"+\"\n  Booster2", shown);
		Assert.Contains("CountTxt \"5\"\n  Booster3", shown);
		Assert.Contains("Boosters3Btn", shown);
		Assert.Contains("No active object named Boosters1Btn", Game.Run("tap Boosters1Btn", "tap Boosters2Btn", "tap PlayButton"));
		Assert.False(GameManager.Instance.Booster1);
		Assert.False(GameManager.Instance.Booster2);
		Assert.Equal(5, Game.Player.MudFreezeCount);

		Game.Start();
		Game.Player.SetJunglePass(true);
		Game.Player.SetDesertPass(true);
		for (int i = 2; i <= 21; i++) Game.Player.SetMaxLevel(i);
		GameManager.Instance.Booster3 = true;
		Open(21, Xml("block Block1 -2 -4", "block Finnish 2 20"));
		Game.Run("tap AwardDlg/ExitButton", "tap Boosters4Btn", "tap PlayButton");
		Assert.False(GameManager.Instance.Booster3);
		Assert.Equal(3, Game.Player.ShieldCount);
		Assert.Equal(2, Game.Player.FoodMagnetCount);
	}

	[Fact]
	public void DirtBlocksCrumbleOnTheThirdJumpAndTheFallFailsTheLevelButNotWithBlockFreeze()
	{
		string level = Xml("block DirtBlock -2 -4", "block Finnish 2 20");
		Game.Start();
		Open(1, level);
		Assert.Contains("DirtBlock [Dirt2]", Game.Run("tap PlayButton", "wait 1", "show Blocks"));
		string shown = Game.Run("wait 3", "show");
		Assert.DoesNotContain("DirtBlock [", shown);
		Assert.Contains("DirtPool\n  DirtExplosion(Clone)", shown);
		Assert.Contains("LevelFailedDlg", shown);

		Game.Start();
		GameManager.Instance.Booster2 = true;
		Open(1, level);
		shown = Game.Run("tap PlayButton", "wait 4", "show");
		Assert.Contains("DirtBlock [DirtFrozen]", shown);
		Assert.DoesNotContain("LevelFailedDlg", shown);
		Assert.Equal(4, Game.Player.MudFreezeCount);
	}

	[Fact]
	public void AHazardKnocksTheDogOutUnlessShieldIsOn()
	{
		string level = Xml("block Block1 -2 -4", "block Finnish 2 20", "fruit RottenBone -2 -0.5");
		Game.Start();
		Open(1, level);
		string shown = Game.Run("tap PlayButton", "wait 2", "show");
		Assert.Contains("LevelFailedDlg", shown);
		Assert.Contains("DeathLeafs(Clone) [DeathLeafs]", shown);

		Game.Start();
		GameManager.Instance.Booster3 = true;
		Open(1, level);
		shown = Game.Run("tap PlayButton", "wait 2", "show");
		Assert.Contains("ShieldPool\n  Shield(Clone) [Shield]", shown);
		Assert.DoesNotContain("LevelFailedDlg", shown);
		Assert.Contains("\nPlayer\n", shown);
	}

	[Fact]
	public void AFoodMagnetPullsInFoodsAndNotCoins()
	{
		Game.Start();
		GameManager.Instance.Booster4 = true;
		Open(1, Xml("block Block1 -2 -4", "block Finnish 2 20", "fruit Bone1 2 -2", "fruit Coin1 2 -2"));
		Game.Run("tap PlayButton", "wait 1");
		Assert.Equal(1, Goals.collectedCounts[0]);
		Assert.Equal(0, Goals.collectedCoins);
	}
}
