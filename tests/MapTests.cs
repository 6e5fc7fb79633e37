using UnityEngine;
using Xunit;

// The Map shows the reached levels with their stars, the area scores and pass targets, and
// leads to the levels, the coin shop, the pass dialog and Home; dragging scrolls the path.
public class MapTests
{
	static void Reach(int level) { for (int i = 2; i <= level; i++) Game.Player.SetMaxLevel(i); }
	static float PathY { get { return GameObject.Find("Path").transform.position.y; } }

	[Fact]
	public void MapShowsProgressAndLeadsToLevelsShopPassAndHome()
	{
		Game.Start();
		Reach(3);
		Game.Player.SetLevelScore(1, 3, 100);
		Game.Player.SetLevelScore(2, 1, 50);
		string map = Game.Run("tap PlayBtn", "show Path");
		Assert.Contains("MapButton1 [LevelActive]\n    Active\n      Star1 [StarActive]\n      Star2 [StarActive]\n      Star3 [StarActive]\n    Num \"1\"", map);
		Assert.Contains("MapButton2 [LevelActive]\n    Active\n      Star1 [StarActive]\n      Star2 [StarUnActive]", map);
		Assert.Contains("MapButton3 [LevelActive]\n    Num \"3\"\n  MapButton4 [LevelUnActive]\n  MapButton5", map);
		Assert.Contains("Path2 [PathActive]\n  Path3 [PathUnActive]", map);
		Assert.Contains("Tuiran Forest Score \"150\"", map);
		Assert.Contains("Target Text \"4/26\"", map);
		Assert.Contains("Target Text \"4/54\"", map);

		float y = PathY;
		Game.Run("drag Path -3");
		Assert.True(PathY < y - 3);

		Assert.Contains("Count \"3000 Coins\"", Game.Run("tap PlusBtn", "show CoinShopDlg", "key escape"));
		string pass = Game.Run("tap DesertPassDlg", "show PassDlg", "key escape", "show PassDlg");
		Assert.Contains("Header \"Desert Pass\"", pass);
		Assert.Contains("StarsTotal \"You have 4/54\"", pass);
		Assert.Contains("No active object named PassDlg", pass);
		Assert.Contains("Scene: Home", Game.Run("key escape", "show"));
		Assert.Contains("Scene: Home", Game.Run("tap PlayBtn", "tap BackButton", "show"));

		Assert.Contains("Scene: Game1", Game.Run("tap PlayBtn", "tap MapButton2", "show"));
		Assert.Equal(2, GameManager.Instance.currentLevel);
	}

	// A level past the area end waits for the pass; the pass is bought only with enough coins, and
	// buying it opens the next area.
	[Fact]
	public void APassIsBoughtOnlyWithEnoughCoinsAndThenOpensTheNextArea()
	{
		Game.Start();
		Reach(11);
		Game.Player.IncreaseCoins(499);
		string locked = Game.Run("tap PlayBtn", "tap MapButton11", "show", "tap JunglePassDlg", "tap BuyButton", "show CoinShopDlg");
		Assert.Contains("Scene: Map", locked);
		Assert.Contains("MapButton11 [LevelUnActive]\n", locked);
		Assert.Contains("Count \"3000 Coins\"", locked);
		Assert.False(Game.Player.JunglePass);
		Assert.Equal(499, Game.Player.Coins);

		Game.Player.IncreaseCoins(1);
		string open = Game.Run("key escape", "tap BuyButton", "show");
		Assert.True(Game.Player.JunglePass);
		Assert.Contains("CoinsText \"0\"", open);
		Assert.Contains("MapButton11 [LevelActive]\n      Num \"11\"", open);
		Assert.DoesNotContain("JunglePassDlg", open);
		Assert.Contains("Scene: Game1", Game.Run("tap MapButton11", "show"));
		Assert.Equal(11, GameManager.Instance.currentLevel);
	}

	// Each area's score adds its own ten levels; the jungle target counts the forest's stars and the
	// desert target the forest's and jungle's; the reached level shows the stars it already has.
	[Fact]
	public void AreaScoresAndStarTargetsAddUpTheStoredLevels()
	{
		Game.Start();
		Reach(30);
		int[] levels = { 1, 10, 11, 20, 21, 30 };
		for (int i = 0; i < levels.Length; i++) Game.Player.SetLevelScore(levels[i], i % 3 + 1, (i + 1) * 100);
		string map = Game.Run("tap PlayBtn", "show Path");
		Assert.Contains("Tuiran Forest Score \"300\"", map);
		Assert.Contains("Ruskon Jungle Score \"700\"", map);
		Assert.Contains("Nallikari Desert Score \"1100\"", map);
		Assert.Contains("Target Text \"3/26\"", map);
		Assert.Contains("Target Text \"7/54\"", map);
		Assert.Contains("MapButton10 [LevelActive]\n    Active\n      Star1 [StarActive]\n      Star2 [StarActive]\n      Star3 [StarUnActive]", map);
		Assert.Contains("MapButton11 [LevelUnActive]\n", map);
	}

	[Fact]
	public void ThePathScrollsOnlyBetweenItsLimits()
	{
		Game.Start();
		Game.Run("tap PlayBtn", "drag Path 2");
		Assert.Equal(1.22f, PathY, 3);
		Game.Run("drag Path -30");
		Assert.Equal(-13.8f, PathY, 3);
	}
}
