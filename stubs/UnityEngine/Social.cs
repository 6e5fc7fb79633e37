// Stand-in for the engine's social API: Social.Active is a local platform, signed out, until a
// sign-in platform activates itself; the static calls go to whichever platform is active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	// The engine's own platform: nobody is signed in and nothing is reported.
	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { if (callback != null) callback(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { if (callback != null) callback(false); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;
		public static ISocialPlatform Active
		{
			get { if (active == null) active = new Local(); return active; }
			set { active = value; }
		}
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}
