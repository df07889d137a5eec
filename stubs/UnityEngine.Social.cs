// Stand-in for Unity's social API (UnityEngine.Social, UnityEngine.SocialPlatforms): Social
// forwards each call to the active platform, which the Play Games stand-in provides.
using System;

namespace UnityEngine.SocialPlatforms
{
	public enum UserScope
	{
		Global,
		FriendsOnly
	}

	public enum TimeScope
	{
		Today,
		Week,
		AllTime
	}

	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
		int rank { get; }
		string formattedValue { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		UserScope userScope { get; set; }
		TimeScope timeScope { get; set; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}

	/// <summary>
	/// Unity's ISocialPlatform also declares ShowLeaderboardUI, LoadScores, LoadAchievements and
	/// more; this stub keeps fewer.
	/// </summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		ILeaderboard CreateLeaderboard();
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		/// <summary>
		/// Null until a platform is assigned here; Unity's Social.Active falls back to a default
		/// platform.
		/// </summary>
		public static ISocialPlatform Active;

		public static ILocalUser localUser => Active.localUser;

		public static ILeaderboard CreateLeaderboard()
		{
			return Active.CreateLeaderboard();
		}

		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			Active.LoadUsers(userIDs, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}
	}
}
