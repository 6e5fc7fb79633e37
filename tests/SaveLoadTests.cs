using System;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

// What GameManager.Save writes comes back through GameManager.Load on the next start.
public class SaveLoadTests
{
	[Fact]
	public void ProgressSurvivesARestart()
	{
		Game.Start();
		PlayerData p = Game.Player;
		p.SetMaxLevel(2);
		p.SetLevelScore(1, 3, 1234);
		p.IncreaseCoins(777);
		p.IncreaseShieldCount(2);
		p.SetJunglePass(true);
		p.OwnNinjaMask = true;
		GameManager.Instance.gamePrefs.Settings.ToggleAudio();
		GameManager.Instance.Save();

		string shown = Game.Start(keepSave: true) + Game.Show("CoinsUI");
		p = Game.Player;
		Assert.Equal(2, p.MaxLevel);
		Assert.Equal(3, p.GetLevelStars(1));
		Assert.Equal(1234, p.GetLevelScore(1));
		Assert.Equal(5, p.ShieldCount);
		Assert.True(p.JunglePass);
		Assert.True(p.OwnNinjaMask);
		Assert.False(GameManager.Instance.IsAudioOn());
		Assert.Contains("CoinsText \"777\"", shown);
	}

	[Fact]
	public void AMissingOrUnreadableFileStartsAfresh()
	{
		Game.Start();
		Game.Player.IncreaseCoins(50);
		GameManager.Instance.Save();
		File.WriteAllText(Path.Combine(Game.SaveDir, "objB.data"), "not a save file");
		Game.Start(keepSave: true);
		Assert.Equal(0, Game.Player.Coins);
		Assert.Equal(1, Game.Player.MaxLevel);

		File.Delete(Path.Combine(Game.SaveDir, "objB.data"));
		Game.Start(keepSave: true);
		Assert.Equal(0, Game.Player.Coins);
		Assert.True(File.Exists(Path.Combine(Game.SaveDir, "objB.data")));
	}

	[Fact]
	public void DaysOfPlayInARowAreCountedAndABreakResetsThem()
	{
		Game.Start();
		long dayAgo = DateTime.Now.AddDays(-1).Ticks;
		Game.Player.SetTimeTicks1(dayAgo);
		Game.Player.SetTimeTicks2(dayAgo);
		GameManager.Instance.Save();
		Game.Start(keepSave: true);
		Assert.Equal(1, Game.Player.StartDaysCount);

		long weekAgo = DateTime.Now.AddDays(-7).Ticks;
		Game.Player.SetTimeTicks1(weekAgo);
		Game.Player.SetTimeTicks2(weekAgo);
		GameManager.Instance.Save();
		Game.Start(keepSave: true);
		Assert.Equal(0, Game.Player.StartDaysCount);
	}
}

// The rules that the save file's player data rests on.
public class PlayerDataTests
{
	[Fact]
	public void MaxLevelStopsAtTheAreaEndsWithoutStarsOrPass()
	{
		PlayerData p = new PlayerData();
		for (int i = 2; i <= 25; i++) p.SetMaxLevel(i);
		Assert.Equal(10, p.MaxLevel);
		p.SetJunglePass(true);
		Assert.Equal(20, p.MaxLevel);
		p.SetDesertPass(true);
		Assert.Equal(25, p.MaxLevel);

		PlayerData starred = new PlayerData();
		for (int i = 1; i <= 10; i++) starred.SetLevelScore(i, 3, 100);
		for (int i = 2; i <= 12; i++) starred.SetMaxLevel(i);
		Assert.Equal(12, starred.MaxLevel);
	}

	[Fact]
	public void SetLevelScoreKeepsTheBestStarsAndScore()
	{
		PlayerData p = new PlayerData();
		p.SetLevelScore(1, 2, 500);
		p.SetLevelScore(1, 1, 900);
		p.SetLevelScore(1, 3, 100);
		Assert.Equal(3, p.GetLevelStars(1));
		Assert.Equal(900, p.GetLevelScore(1));
		Assert.Equal(0, p.GetLevelScore(7));
	}

	[Fact]
	public void DecreasesStopAtZero()
	{
		PlayerData p = new PlayerData();
		p.DecreaseCoins(10);
		for (int i = 0; i < 10; i++)
		{
			p.DecreaseMagnetCount();
			p.DecreaseMudFreezeCount();
			p.DecreaseShieldCount();
			p.DecreaseFoodMagnetCount();
		}
		Assert.Equal(0, p.Coins);
		Assert.Equal(0, p.MagnetCount);
		Assert.Equal(0, p.MudFreezeCount);
		Assert.Equal(0, p.ShieldCount);
		Assert.Equal(0, p.FoodMagnetCount);
	}

	[Fact]
	public void AnOlderFileGetsTheDefaultsOfTheFieldsItLacks()
	{
		SerializationInfo info = new SerializationInfo(typeof(PlayerData), new FormatterConverter());
		info.AddValue("jklsktqa", 3);
		info.AddValue("qxk1ywg", (1 + 12794) ^ 881234);
		info.AddValue("pxkf0", new LevelScore(), typeof(LevelScore));
		info.AddValue("qxwf8jg", true);
		info.AddValue("cxyu3ji", (42 + 25793) ^ 351247);
		PlayerData p = new PlayerData(info, new StreamingContext());
		Assert.True(p.Valid);
		Assert.Equal(42, p.Coins);
		Assert.True(p.DontRateAgain());
		Assert.Equal(6, p.MagnetCount);
		Assert.Equal(5, p.MudFreezeCount);
		Assert.Equal(3, p.ShieldCount);
		Assert.Equal(3, p.FoodMagnetCount);
		Assert.False(p.JunglePass);
		Assert.False(p.OwnNinjaMask);
	}
}
