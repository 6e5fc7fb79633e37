/*
 * Collects fixed user-interface text as compile-time constants, with nested classes for award,
 * costume, booster, pass and shop text. Nothing here formats or localizes the text; callers read
 * the constants as they are and join them with other values. Many entries embed \n line breaks, so
 * the layout of their labels depends on those breaks.
 */
using System;



public class Strings
{
	public const string BuildString = "Version 1.1";

	public class Product {
		public const string Name = "Happy Dog Jump";
		public const string Version = "v1.1";
	}

	// Game
	public const string Level = "LEVEL ";
	/// <summary>
	/// Three result labels, kept as separate constants so a caller can choose one.
	/// </summary>
	public const string LevelResult1 = "EXCELLENT!";
	public const string LevelResult2 = "VERY GOOD!";
	public const string LevelResult3 = "GOOD!";

	public const string Coins = "Coins";
	public const string GamePaused = "Game Paused";

	public const string PlayerDied = "BOOM!";
	public const string RetryingIn = "Retrying in";

	public const string LevelCleared = "Level Cleared!";
	public const string NextLevelIn = "Next level in";

	public const string Play = "Play!";



	public const string Leaderboards = "Leaderboards";
	public const string Achievements = "Achievements";

	/// <summary>
	/// The embedded line break splits the sign-in prompt over two lines.
	/// </summary>
	public const string SignIn = "Sign in to unlock achievements\nand leaderboards";
	public const string SigningInOnGoing = "Signing in...";
	public const string SignOut = "Sign out";

	/// <summary>
	/// These labels say sounds although they are named AudioOn and AudioOff, while SettingsPrefs
	/// keeps audio and sounds as separate switches.
	/// </summary>
	public const string AudioOn = "Sounds On";
	public const string AudioOff = "Sounds Off";

	public const string MusicOn = "Music On";
	public const string MusicOff = "Music Off";


	public const string Share = "Share";

	public const string Credits = "Credits";

	public const string Rate = "Rate this app";

	public const string Thanks = "Thanks for playing!";
	public const string DevelopedBy = "Developed by Ixdano";
	public const string CreditsDetail = "Programming\nAri Torbevik\n\nGraphics\nAri Torbevik\n\nIt was fun to make this!"; 

	/// <summary>
	/// Each of these label prefixes ends in a colon and a space, so a value can be appended
	/// directly.
	/// </summary>
	public const string Downloads = "Downloads: ";
	public const string HighScore = "Highscore: ";
	public const string MaxLevel = "Reached level: ";
	public const string EnemyDestroyed = "Enemy destroyed: ";


	/// <summary>
	/// Three descriptive paragraphs about the design, implementation and testing phases.
	/// </summary>
	public const string phaseStr1 = "The purpose of the Design is to descripe the content of the game and present a plan for the implementation. You create design document including high concept, genre, story features, rules, flowcharts, schedule, etc...";
	public const string phaseStr2 = "In the implementation phase the game is actually created. Here you start programming code, make graphics, levels, audio, etc...";
	public const string phaseStr3 = "Quality is important. In the testing phase you find and fix all bugs.";


	/// <summary>
	/// Award messages, each ending in a line break.
	/// </summary>
	public class Awards
	{
		public const string JunglePass = "You have received Jungle Pass.\nRoad to Ruskon Jungle is now open.";
		public const string DesertPass = "You have received Desert Pass.\nRoad to Nallikari Desert is now open.";
		public const string CoinMagnet = "Coin Magnet Booster is now unlocked!\n";
		public const string MudBlockFreeze = "Block Freeze Booster is now unlocked!\n";
		public const string Shield = "Shield Booster is now unlocked!\n";
		public const string FoodMagnet = "Food Magnet Booster is now unlocked!\n";
	}

	public class Costume
	{
		public const string LookLikeNinja = "Look like a ninja";
		public const string WearNinjaCostume = "Wear ninja costume";
		public const string UnwearNinjaCostume = "Unwear ninja costume";
	}
	
	public class Boosters
	{
		public const string Unknow = "???";
		/// <summary>
		/// The {lvl} token is literal text; nothing in this class replaces it.
		/// </summary>
		public const string UnknowInfo = "Available at level {lvl}";
		
		public const string CoinManget = "Coin Magnet";
		public const string CoinMagnetInfo = "The Coin Magnet booster automatically\ncollects the player's nearby coins.";
		
		public const string MudBlockFreeze = "Block Freeze";
		public const string MudBlockFreezeInfo = "The Block Freeze booster freezes\nbreaking blocks and blocks do not break\nanymore.";
		
		public const string Shield = "Shield";
		public const string ShieldInfo = "The Shield booster protects against\nknockouts caused by bad bones,\nmonkeys, death fish etc...";

		public const string FoodMagnet = "Food Magnet";
		public const string FoodMagnetInfo = "The Food Magnet booster automatically\ncollect the player's nearby foods.";
	}

	public class Pass
	{
		public const string Jungle = "Jungle Pass";
		/// <summary>
		/// Like DesertInfo, this text carries a {lvl} token and \n breaks that set its line layout.
		/// </summary>
		public const string JungleInfo = "The Jungle Pass is required to enter\nRuskon Jungle area.\nYou will receive The Jungle Pass after\nyou have earned at least {lvl} stars\nor you can buy it.";
		
		public const string Desert = "Desert Pass";
		public const string DesertInfo = "The Desert Pass is required to enter\nNallikari Desert area.\nYou will receive The Desert Pass after\nyou have earned at least {lvl} stars\nor you can buy it.";

		public const string YouHave = "You have";
	}

	public class Shop
	{
		public const string DoubleCoinsPurchased = "Double Coins Purchased!\nThank You!";
		public const string StackCoinsPurchased = "Stack of Coins Purchased!\nThank You!";
		public const string PileCoinsPurchased = "Pile of Coins Purchased!\nThank You!";
		public const string BagCoinsPurchased = "Bag of Coins Purchased!\nThank You!";
		public const string AdFreePurchased = "Ad Free Purchased!\nThank You!";
		public const string PurchaseFailed = "Purchase Failed!\nPlease try again!";
		public const string DoubleCoinsRestored = "Double Coins Restored!";
		public const string AdFreeRestored = "Ad Free Restored!";

		/// <summary>
		/// Ends with a colon and a space for an appended amount, unlike Pass.YouHave, which has
		/// neither.
		/// </summary>
		public const string YouHave = "You have: ";
		public const string Thanks = "Purchased! Thank you!";

		public const string Item1Title = "Ad free.";
		public const string Item1Description = "Support developer and\nenjoy game without ads!";
		/// <summary>
		/// The price texts are fixed literals, not values read from a store.
		/// </summary>
		public const string Item1Price = "0.99 Eur";

		public const string Item2Title = "SW designer";
		public const string Item2Description = "Double work effort\nfaster progress + ad free";
		public const string Item2Price = "1.99 Eur";

		public const string Item3Title = "Senior specialist";
		public const string Item3Description = "Trible work effort\nfaster progress + ad free";
		public const string Item3Price = "2.99 Eur";
	}

}
