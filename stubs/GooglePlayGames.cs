// Stand-in for the Google Play Games plug-in (GooglePlayGames): sign-in always succeeds as this
// machine's user; leaderboards live in leaderboards.tsv (leaderboard id, user id, user name, score,
// and "friend" for a friend) and unlocked achievements in achievements.txt, in persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public ILocalUser localUser { get; } = new PlayGamesLocalUser();

		static string Board => Path.Combine(Application.persistentDataPath, "leaderboards.tsv");
		static string Achievements => Path.Combine(Application.persistentDataPath, "achievements.txt");

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		internal static List<string[]> Rows()
		{
			return File.Exists(Board) ? File.ReadAllLines(Board).Select(l => l.Split('\t')).ToList() : new List<string[]>();
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new PlayGamesLeaderboard();
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			List<string[]> rows = Rows();
			callback(userIDs.Select(id => new PlayGamesUserProfile(id, rows.FirstOrDefault(r => r[1] == id)?[2] ?? id)).ToArray<IUserProfile>());
		}

		/// <summary>
		/// Keeps the player's highest score.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			List<string[]> rows = Rows();
			string[] row = rows.FirstOrDefault(r => r[0] == board && r[1] == localUser.id);
			if (row == null)
			{
				rows.Add(new[] { board, localUser.id, localUser.userName, score.ToString() });
			}
			else if (score > long.Parse(row[3]))
			{
				row[3] = score.ToString();
			}
			File.WriteAllLines(Board, rows.Select(r => string.Join("\t", r)));
			callback(true);
		}

		/// <summary>
		/// Progress is ignored and any report unlocks here; Play Games reveals an achievement at
		/// progress 0 and unlocks it at 100.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!File.Exists(Achievements) || !File.ReadAllLines(Achievements).Contains(achievementID))
			{
				File.AppendAllLines(Achievements, new[] { achievementID });
			}
			callback(true);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			var board = new PlayGamesLeaderboard { id = leaderboardId };
			board.LoadScores(result => { });
			Debug.Log("Play Games leaderboard " + leaderboardId + ":");
			LoadUsers(board.scores.Select(s => s.userID).ToArray(), users =>
			{
				for (int i = 0; i < users.Length; i++)
				{
					Debug.Log(board.scores[i].rank + ". " + users[i].userName + " " + board.scores[i].formattedValue);
				}
			});
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games achievements:");
			foreach (string id in File.Exists(Achievements) ? File.ReadAllLines(Achievements) : new string[0])
			{
				Debug.Log("unlocked " + id);
			}
		}
	}

	public class PlayGamesUserProfile : IUserProfile
	{
		public string userName { get; }
		public string id { get; }
		public Texture2D image => null;

		public PlayGamesUserProfile(string id, string userName)
		{
			this.id = id;
			this.userName = userName;
		}
	}

	public class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
	{
		public class PlayerStats
		{
		}

		public PlayGamesLocalUser() : base(Environment.UserName, Environment.UserName)
		{
		}

		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}
	}

	public class PlayGamesScore : IScore
	{
		public string userID { get; set; }
		public long value { get; set; }
		public int rank { get; set; }
		public string formattedValue => value.ToString();
	}

	/// <summary>
	/// FriendsOnly keeps the friends and the player, Global keeps all; highest score first, ranked
	/// in that order.
	/// </summary>
	public class PlayGamesLeaderboard : ILeaderboard
	{
		public string id { get; set; }
		public UserScope userScope { get; set; }
		public TimeScope timeScope { get; set; }
		public IScore[] scores { get; private set; } = new IScore[0];

		public void LoadScores(Action<bool> callback)
		{
			// Time scope is ignored here, all stored scores counting; Play Games keeps daily,
			// weekly and all-time rankings apart.
			scores = PlayGamesPlatform.Rows()
				.Where(r => r[0] == id && (userScope == UserScope.Global || r.ElementAtOrDefault(4) == "friend" || r[1] == Social.localUser.id))
				.OrderByDescending(r => long.Parse(r[3]))
				.Select((r, i) => new PlayGamesScore { userID = r[1], value = long.Parse(r[3]), rank = i + 1 })
				.ToArray();
			callback(true);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R>
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
