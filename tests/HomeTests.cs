using System.IO;
using UnityEngine;
using Xunit;

// The menu, sign-in, settings, shop, music and sound, and ads on the Home scene, driven through
// the host's commands.
public class HomeTests
{
	static float X(string name) { return GameObject.Find(name).transform.localPosition.x; }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static string SavePath { get { return Path.Combine(Game.SaveDir, "objB.data"); } }

	[Fact]
	public void HomeLaysOutItsButtonsOpensThePageAndQuitsOnEscape()
	{
		Assert.Contains("Banner shown", Game.Start());
		Assert.Equal(new[] { 2.25f, 1.15f, 0.05f }, new[] { X("SettingsButton"), X("ShopButton"), X("GoogleSignInButton") }, new FloatEq());
		Assert.False(Shown("AchievementsButton") || Shown("LeaderboardsButton"));
		Assert.Contains("OpenURL http://www.facebook.com/examplegamestudio", Game.Run("tap FBButton"));

		Game.Player.IncreaseCoins(30);
		Game.Run("key escape");
		Assert.True(Host.Ended);
		Game.Start(keepSave: true);
		Assert.Equal(30, Game.Player.Coins);
		Assert.Contains("Scene: Map", Game.Run("tap PlayBtn", "show"));
	}

	[Fact]
	public void SignInShowsReportsAndSignsInAgainOnTheNextStart()
	{
		Game.Start();
		Game.Player.SetLevelScore(1, 3, 1500);
		Game.Player.IncreaseStartDaysCount(2);
		string signIn = Game.Run("tap GoogleSignInButton");
		Assert.Contains("Score 1500 on LEADERBOARD_ID_TUIRAN_FOREST", signIn);
		Assert.Contains("Achievement ACHIEVEMENT_ID_2_DAYS progress 100", signIn);
		Assert.False(Shown("GoogleSignInButton"));
		Assert.Contains("Leaderboards: ", Game.Run("tap LeaderboardsButton"));
		Assert.Contains("Achievements: ", Game.Run("tap AchievementsButton"));

		Game.Start(keepSave: true);
		Assert.True(GameManager.Instance.Authenticated);
		Assert.True(Shown("AchievementsButton") && Shown("LeaderboardsButton"));
		Game.Run("tap SettingsButton", "tap BtnGPSignOut", "tap ExitButton");
		Assert.False(GameManager.Instance.Authenticated);
		Assert.True(Shown("GoogleSignInButton"));
	}

	[Fact]
	public void AchievementsAndScoresAreReportedOnlyWhileSignedInAndOnce()
	{
		Game.Start();
		Assert.DoesNotContain("Achievement", Game.Capture(() => GameManager.Instance.UnlockAchievement("ACH_X")));
		Game.Run("tap GoogleSignInButton");
		Assert.Contains("Achievement ACH_X progress 100", Game.Capture(() => GameManager.Instance.UnlockAchievement("ACH_X")));
		Assert.Equal("", Game.Capture(() => GameManager.Instance.UnlockAchievement("ACH_X")));
		Assert.Equal("", Game.Capture(() => GameManager.Instance.UpdateTuiranForestScore()));
	}

	[Fact]
	public void SettingsFlipSoundsAndMusicOpenCreditsAndSaveOnClose()
	{
		Game.Start();
		GameObject music = GameObject.Find("GameMusic");
		Game.Run("tap SettingsButton", "tap BtnAudio", "tap BtnMusics");
		string dlg = Game.Show("SettingsDlg");
		Assert.Contains("\"Sounds Off\"", dlg);
		Assert.Contains("\"Music Off\"", dlg);
		Assert.False(music.audio.isPlaying);
		Game.Run("tap BtnMusics");
		Assert.True(music.audio.isPlaying);
		Assert.Contains("OpenURL market://search?q=ixdano", Game.Run("tap BtnMoreGames"));
		Game.Run("tap BtnCredits");
		Assert.True(Shown("CreditsDlg"));
		Game.Run("tap BackButton");
		Assert.False(Shown("CreditsDlg"));
		Game.Run("tap ExitButton");
		Assert.False(Shown("SettingsDlg"));
		Game.NewGameManager();
		Assert.False(GameManager.Instance.IsAudioOn());
	}

	[Fact]
	public void SettingsSaveOnlyAChangeAndShowRateFromLevelSix()
	{
		Game.Start();
		File.Delete(SavePath);
		Game.Run("tap SettingsButton");
		Assert.False(Shown("BtnRate"));
		Game.Run("tap ExitButton");
		Assert.False(File.Exists(SavePath));

		for (int i = 2; i <= 6; i++) Game.Player.SetMaxLevel(i);
		Game.Run("tap SettingsButton");
		Assert.Contains("OpenURL market://details?id=com.ixdano.happydogjump", Game.Run("tap BtnRate"));
		Game.Run("tap BtnAudio", "tap ExitButton");
		Assert.True(File.Exists(SavePath));
	}

	[Fact]
	public void ShopSellsBoostersAndTheCostumeForCoinsAndBillingAnswersUnpaid()
	{
		Game.Start();
		for (int i = 2; i <= 5; i++) Game.Player.SetMaxLevel(i);
		Game.Player.IncreaseCoins(600);
		Game.Run("tap ShopButton");
		Assert.True(Shown("Tab1") && !Shown("Tab2"));
		Game.Run("tap Tab2Frame", "tap CoinMagnetButton");
		string tab2 = Game.Show("Tab2");
		Assert.Contains("Header \"Coin Magnet\"", tab2);
		Assert.Contains("Count \"You have: 7\"", tab2);
		Assert.Contains("Header \"???\"", tab2);
		Assert.Contains("Count \"Available at level 11\"", tab2);
		Assert.Equal(560, Game.Player.Coins);

		Game.Run("tap Tab3Frame", "tap NinjaCostumeButton");
		Assert.Equal(60, Game.Player.Coins);
		Assert.Contains("Desc \"Unwear ninja costume\"", Game.Show("Tab3"));
		Game.Run("tap NinjaCostumeButton");
		Assert.Contains("Desc \"Wear ninja costume\"", Game.Show("Tab3"));

		Game.Run("tap Tab1Frame", "tap BuyButton1");
		Assert.Contains("Purchase Failed!", Game.Show("NotePool"));
		Assert.Equal(60, Game.Player.Coins);
	}

	[Fact]
	public void ABoosterOrCostumeWithTooFewCoinsChangesNothingAndGoesToTabOne()
	{
		Game.Start();
		for (int i = 2; i <= 5; i++) Game.Player.SetMaxLevel(i);
		Game.Player.IncreaseCoins(30);
		Game.Run("tap ShopButton", "tap Tab2Frame", "tap CoinMagnetButton");
		Assert.True(Shown("Tab1") && !Shown("Tab2"));
		Assert.Equal(6, Game.Player.MagnetCount);
		Game.Run("tap Tab3Frame", "tap NinjaCostumeButton");
		Assert.True(Shown("Tab1"));
		Assert.False(Game.Player.OwnNinjaMask);
		Assert.Equal(30, Game.Player.Coins);
	}

	[Fact]
	public void MusicPlaysTheSceneTrackAndKeepsPlayingAcrossScenes()
	{
		Game.Start();
		GameObject music = GameObject.Find("GameMusic");
		Assert.Equal("HomeMusic", music.audio.clip.name);
		Assert.True(music.audio.isPlaying);
		Game.Run("tap PlayBtn");
		Assert.Single(Engine.Roots().FindAll(go => go.name == "GameMusic"));
		Assert.True(GameObject.Find("GameMusic") == music);
		Assert.Equal("MapMusic", music.audio.clip.name);
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void AudioManagerPlaysFromItsPoolOnlyWhileSoundsAreOnAndGrowsOnlyWithWillGrow()
	{
		Game.Start();
		AudioManager am = AudioManager.Instance;
		GameObject pool = GameObject.Find("AudioManager");
		GameManager.Instance.gamePrefs.Settings.SetAudio(false);
		am.PlayClip(0);
		Assert.Equal(0, Playing(pool));
		GameManager.Instance.gamePrefs.Settings.SetAudio(true);
		for (int i = 0; i < 6; i++) am.PlayClip(4);
		Assert.Equal(6, Playing(pool));
		am.willGrow = false;
		am.PlayClip(4);
		Assert.Equal(6, pool.transform.childCount);
		am.PlayClip(5);
		Assert.Equal(6, Playing(pool));
	}

	static int Playing(GameObject pool)
	{
		int n = 0;
		foreach (Transform t in pool.transform) if (t.gameObject.audio.isPlaying) n++;
		return n;
	}

	[Fact]
	public void TheTimedInterstitialWaitsTwoMinutesAndAdFreeShowsNoAds()
	{
		Game.Start();
		Game.Run("tap ShopButton");
		Assert.DoesNotContain("Interstitial shown", Game.Run("tap ExitButton"));
		Game.Run("wait 100", "tap ShopButton");
		Assert.DoesNotContain("Interstitial shown", Game.Run("tap ExitButton"));
		Game.Run("wait 20", "tap ShopButton");
		Assert.Contains("Interstitial shown", Game.Run("tap ExitButton"));
		Game.Run("tap ShopButton");
		Assert.DoesNotContain("Interstitial shown", Game.Run("tap ExitButton"));

		Game.Player.SetAdFree(true);
		AdsAdMob ads = GameObject.Find("Ads").GetComponent<AdsAdMob>();
		string shown = Game.Capture(() => { ads.Clear(); ads.ShowBanner(); ads.ShowInterstitial(); }) + Game.Run("wait 130", "tap ShopButton", "tap ExitButton");
		Assert.DoesNotContain("shown", shown);
	}

	class FloatEq : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.001f; }
		public int GetHashCode(float f) { return 0; }
	}
}
