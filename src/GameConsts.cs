/*
 * Holds the game's fixed settings as constants grouped into nested classes and read by type path,
 * such as GameConsts.Boosters.ShieldLvl; the only value that can change at run time is Level.data.
 * The shop dialog reads the Boosters identifiers and unlock levels to pick booster costs and to
 * lock or unlock booster buttons against the player's highest level. The other groups hold ad unit
 * and store identifiers, scene names, achievement and leaderboard identifiers, UI font sizes and
 * layout numbers, and level ranges.
 */
using UnityEngine;

public class GameConsts
{
    /// <summary>
    /// Because this is a const false, every branch that tests it is settled when the code is built,
    /// so turning the logs on means editing this value and rebuilding rather than setting it at run
    /// time.
    /// </summary>
    public const bool PlayGamesDebugLogsEnabled = false;
    public const string TWITTER_ADDRESS = "http://twitter.com/examplestudio";
    /// <summary>
    /// A two-letter ISO 639-1 language code.
    /// </summary>
    public const string TWEET_LANGUAGE = "en";
    /// <summary>
    /// Ad unit identifiers come in banner and interstitial pairs: this unprefixed pair plus the
    /// ios_ and wp8_ pairs below, one pair per platform prefix.
    /// </summary>
    public const string admob_interstitial = "ADMOB_INTERSTITIAL_ID";
	public const string admob_banner = "ADMOB_BANNER_ID";
	
	public class Game
	{
		public const string FileName = "objB.data";
	}
	
	public const string admob_ios_banner = "ADMOB_IOS_BANNER_ID";
	public const string admob_ios_interstitial = "ADMOB_IOS_INTERSTITIAL_ID";
	
	public const string admob_wp8_banner = "ADMOB_WP8_BANNER_ID";
	public const string admob_wp8_interstitial = "ADMOB_WP8_INTERSTITIAL_ID";
	
	public const float interstitialShowTime = 120f;
	
	/// <summary>
	/// Both strings use the itms-apps scheme, which iOS passes to its App Store app rather than to
	/// a browser.
	/// </summary>
	public const string ios_rate_addr = "itms-apps://itunes.apple.com/app/idAPP_STORE_ID";
	public const string ios_apps_addr = "itms-apps://itunes.com/apps/examplestudio";
    public class Dialogs
    {
        public const float LevelCompleteDepth = 4f;
        public const float DoubleCoinsDepth = 2f;
        public const float RateDepth = 4f;
    }

    public class Boosters
    {
        /// <summary>
        /// ShopDlgScript.BuyBooster matches on these four IDs, 1 to 4, to choose a cost. Any other
        /// value makes it return before touching coins, so a new booster needs its own case there
        /// as well as an ID here.
        /// </summary>
        public const int CoinMagnet = 1;
        public const int BlockFreeze = 2;
        public const int Shield = 3;
        public const int FoodMagnet = 4;

        public const int CoinMagnetDefCount = 6;
        public const int BlockFreezeDefCount = 5;
        public const int ShieldDefCount = 3;
        public const int FoodMagnetDefCount = 3;
		
		/// <summary>
		/// Each threshold is compared with the player's MaxLevel using &gt;=, so a booster unlocks
		/// on reaching that level itself. For example, MaxLevel 11 unlocks Coin Magnet (5) and
		/// Block Freeze (11) but leaves Shield (15) and Food Magnet (21) locked.
		/// </summary>
		public const int CoinMagnetLvl = 5;
		public const int BlockFreezeLvl = 11;
		public const int ShieldLvl = 15;
		public const int FoodMagnetLvl = 21;
    }
    
    public class SortingLayers
    {
        public const int Default = 0;
        public const int DialogsTop = 1;
        public const int GameUI = 9;
        public const int DialogsBack = 10;
        public const int DialogInfo = 11;
    }
    
    public class Levels
    {
        /// <summary>
        /// The three area ranges below are contiguous and 10 levels each (1–10, 11–20, 21–30), and
        /// 3 × 10 matches LevelCount. Nothing in the code ties these values together, so changing
        /// the count or a boundary means updating the neighbouring values by hand.
        /// </summary>
        public const int LevelCount = 30;
        
        public const int TuiranForestStartLevel = 1;
        public const int TuiranForestEndLevel = 10;
        
        public const int RuskonJungleStartLevel = 11;
        public const int RuskonJungleEndLevel = 20;
        
        public const int NallikariDesertStartLevel = 21;
        public const int NallikariDesertEndLevel = 30;

        public const int JunglePassStars = 26;
        public const int DesertPassStars = 54;
    }

    public class Skenes
    {
        public const string Home = "Home";
		public const string Game1 = "Game1";
		public const string Map = "Map";
		public const string InfinityLevel = "InfinityLevel";
    }
    
    public class Ads
    {
        public const int MinScreenHeight = 320;
    }

    public class Menu
    {
        public const float GameLeaderboardFontSize = 44f;
    }
    
    public class Shop
    {
        public const int BasePrice1 = 317;
        public const int BasePrice2 = 639;
        public const int BasePrice3 = 13;
        public const int NinjaCostumePrice = 183;
        public const int JunglePassPrice = 183;
        public const int DesertPassPrice = 683;
        
        public const int BaseCount = 2795;
        public const int StackOfCoinsCount = 205;
        public const int PileOfCoinsCount = 3205;
        public const int BagOfCoinsCount = 9205;
        public const int StackOfCoinsPrice = 0;
        public const int PileOfCoinsPrice = 0;
        public const int BagOfCoinsPrice = 0;

        public const float ItemTitleFontSize = 40f;
        public const float ItemDescriptionFontSize = 26f;
        public const float ItemPriceFontSize = 40f;
        public const float PurchasedFontSize = 32f;
		
		public const int BasketA = 67138;
        public const int BasketB = 51378;
        public const int BasketC = 32534;
        public const int BasketD = 61932;
        public const int BasketE = 27913;
        public const int BasketF = 86522;
        
        public const int CoinMagnetPrice = 27;
        public const int MudBlockPrice = 67;
        public const int ShieldPrice = 147;
        public const int FoodMagnetPrice = 307;
        
        public const string SKU_AdFree = "mag_adfree";
        public const string SKU_SWDesigner = "mag_swdesigner";
        public const string SKU_SeniorSpecialist = "mag_seniorspecialist";
    }

    public class CreditsDialog
    {
        public const float TitleFontSize = 60f;
        public const float DevelopedFontSize = 40f;
        public const float CreditsFontSize = 38f;
    }
    
    public class SettingsMenu
    {
        public const float BaseFontSize = 30f;
        public const float SignInFontSize = 26f;
        public const float SignOutFontSize = 30f;
        public const float AudioFontSize = 30f;
        public const float ShareFontSize = 30f;
        public const float SettingsFontSize = 30f;
    }

    public class GooglePlayMenu
    {
        public const float SignInFontSize = 26f;
        public const float SignOutFontSize = 30f;
        public const float LbFontSize = 26f;
        /// <summary>
        /// AchButtonX equals LbButtonX plus LbButtonWidth (20 + 200 = 220), and both buttons share
        /// Y 100 and the same 200 × 80 size. If X marks a left edge, the two buttons therefore sit
        /// edge to edge in one row; widening the leaderboard button would overlap them unless
        /// AchButtonX moves too.
        /// </summary>
        public const float LbButtonWidth = 200f;
        public const float LbButtonHeight = 80f;
        public const float LbButtonX = 20f;
        public const float LbButtonY = 100f;
        public const float AchFontSize = 26f;
        public const float AchButtonWidth = 200f;
        public const float AchButtonHeight = 80f;
        public const float AchButtonX = 220f;
        public const float AchButtonY = 100f;
    }

    public class Achievements
    {
        public const string achievementOnMyWay ="ACHIEVEMENT_ID_ON_MY_WAY";
        public const string achievementTuiranForestMaster ="ACHIEVEMENT_ID_TUIRAN_FOREST_MASTER";
        public const string achievementRuskonJungleMaster ="ACHIEVEMENT_ID_RUSKON_JUNGLE_MASTER";
        public const string achievementNallikariDesertMaster ="ACHIEVEMENT_ID_NALLIKARI_DESERT_MASTER";
        public const string achievementJunglePass ="ACHIEVEMENT_ID_JUNGLE_PASS";
        public const string achievementDesertPass ="ACHIEVEMENT_ID_DESERT_PASS";
        public const string achievementHobbyCollector ="ACHIEVEMENT_ID_HOBBY_COLLECTOR";
        public const string achievementPassionateCollector ="ACHIEVEMENT_ID_PASSIONATE_COLLECTOR";
        public const string achievementMasterCollector ="ACHIEVEMENT_ID_MASTER_COLLECTOR";
        public const string achievementPassionateJumper ="ACHIEVEMENT_ID_PASSIONATE_JUMPER";
        public const string achievementMasterJumper ="ACHIEVEMENT_ID_MASTER_JUMPER";
        public const string achievementUser ="ACHIEVEMENT_ID_USER";
        public const string achievementPowerUser ="ACHIEVEMENT_ID_POWER_USER";
        public const string achievementExtremeUser ="ACHIEVEMENT_ID_EXTREME_USER";
    }

    public class LeaderBoards
    {
        public const string leaderboardTuiranForest ="LEADERBOARD_ID_TUIRAN_FOREST";
        public const string leaderboardRuskonJungle ="LEADERBOARD_ID_RUSKON_JUNGLE";
        public const string leaderboardNallikariDesert ="LEADERBOARD_ID_NALLIKARI_DESERT";
    }

    public class Level
    {
		/// <summary>
		/// Unlike the const members around it, this array is public, static and not readonly. Any
		/// code can change its elements or replace the whole array, and every later reader sees
		/// that change for the rest of the run.
		/// </summary>
		public static int[] data = {-7,-31,-28,34,-39,-11,-49,-34,-45,-12,6,81,-7,5,73,-45,-47,18,16,-2,-36,-34,-36,-33,-45,33,-26,-48,33,-35,-55,33,-23,-28,-42,-33,-47,-2,-37,-34,33,-35,-35,-36,78,-50,-46,-55,-1,-16,-2,-32,49,7,-14,65,-64,-1,10,39,19,10,-5,-19,77,6,-57,-17,80,-57,-49,-47,-37,-20,-3,-43,39,0,34,-35,-31,-42,-53,37,-18,-25,-8,20,-30,-32,-45,50,-5,5,-23,-54,-25,-1,-50,-28,-5,3,-33,-19,-39,-26,59,89,33,-33,-70,37,-50,-41,-44,-15,-13,-32,45,6,17,-28,-54,6,-4,49,10,2,-21,-29,-62,18,-35,-16,86,-51,-32,-50,-28,-60,-17,-20,-39,-54,80,-22,-38,18,2,39,-44,-23,-67,-27,-25,-14,-33,65,21,4,-1,-28,-38,-33,72,82,-30,-14,1,-13,-47,78,-18,-45,-43,-61,-16,-64,-11,-34,35,78,4,-19,12,-19,-35,41,77,-30,8,-23,-47,-22,-23,-14,-2,-44,-65,13,36,-60,-16,-27,-19,-19,-50,8,1,42,16,-2,-67,-27,35,23,55,-19,-34,88,-39,-56,-50,85,-6,-37,-27,-39,8,-7,13,-8,-46,0,-12,-28,-62,-57,16,1,-30,-20,-36,-1,50,-69,-16,19,55,-22,-43,-19,-14,76,5,-7,75,-49,-15,-5,-6,-7,1,-8,-35,74,-25,2,-15,21,1,-27,4,30,80,32,16,5,-18,52,0,-29,-30,71,-2,-1,-23,-67,-63,86,-41,-43,-21,10,-15,-44,-30,5,-30,-54,17,22,-17,-37,-43,-51,42,76,1,22,7,-2,86,17,-12,-54,-7,-36,-35,17,-61,44,44,-55,-48,-48,5,1,-3,9,34,-9,-3,-12,-48,4,28,22,-54,-27,-2,73,23,39,38,-30,2,12,-3,-26,-19,71,6,-25,43,-58,-61,-32,4,-61,-11,23,-27,-43,63,50,42,-2,11,-29,-2,11,17,-38,-16,-34,-39,-20,-55,16,52,1,-26,-25,-4,-20,41,-53,-46,-36,33,-36};
    }
}
