/*
 * Signs in to Google Play Games and caches leaderboard data for RankPool. A successful
 * Authenticate records the player and starts the friend leaderboard load; that load, whether it
 * succeeds or fails, then starts the global load. Each load fills a RankUser list with one entry
 * per distinct score and fetches the profiles. It sets friendOk or globalOk only when every
 * profile arrives. The searching flags stop overlapping loads, and an Ok flag, once set, is never
 * cleared, so that list is not fetched again. Scores and achievements are reported only after
 * sign-in.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class RankUser {
	public IScore score;
	public IUserProfile userProfile;
}

public class SocialUtility {
	
	public static bool authenticated = false;
	public static string playerId;
	public static int playerRank;
	public static Texture2D playerTex;
	public static List<RankUser> friendRankUsers;
	public static List<RankUser> globalRankUsers;
	public static bool friendOk = false;
	public static bool globalOk = false;
	private static bool friendSearching = false;
	private static bool globalSearching = false;

	// Google Play Games
	public static void Auth() {
		if(Application.isEditor)
			return;

		InitAchievementsIDs();
		PlayGamesPlatform.Activate();

		Social.localUser.Authenticate(success => {
			Debug.Log(success ? "Authenticated" : "Failed to authenticate");
			authenticated = success;
			if(authenticated) {
				playerId = Social.localUser.id;
				playerTex = Social.localUser.image;
				GetFriendUsers();
			}
		});
	}

	/// <summary>
	/// Indexed like User.achievements: entry i is the achievement for 20*(i+1) meters.
	/// InitAchievementsIDs fills it during Auth.
	/// </summary>
	public static string[] achievementIDs;



	// Leaderboard
	static void InitAchievementsIDs() {
		achievementIDs = new string[]{GPGSIds.achievement_20m,
		GPGSIds.achievement_40m,
		GPGSIds.achievement_60m,
		GPGSIds.achievement_80m,
		GPGSIds.achievement_100m,
		GPGSIds.achievement_120m,
		GPGSIds.achievement_140m,
		GPGSIds.achievement_160m,
		GPGSIds.achievement_180m,
		GPGSIds.achievement_200m
		};
	}

	static void GetFriendUsers() {
		// Friends are already loaded, so the method goes straight to the global load.
		if(friendOk) {
			GetGlobalUsers();
		} else if(!friendSearching) {
			friendSearching = true;
			friendOk = false;
			friendRankUsers = new List<RankUser>();
			ILeaderboard friendLeaderboard = Social.CreateLeaderboard();
			friendLeaderboard.id = GPGSIds.leaderboard_distance;
			friendLeaderboard.userScope = UserScope.FriendsOnly;
			friendLeaderboard.timeScope = TimeScope.AllTime;
			friendLeaderboard.LoadScores(result => {
				if(result) {
					if(friendLeaderboard.scores.Length > 0) {
						List<string> ids = new List<string>();
						long score = 0L;
						for(int i = 0; i < friendLeaderboard.scores.Length; i++) {
							IScore s = friendLeaderboard.scores[i];
							// The player's rank is read before the duplicate check, so it is found
							// even when their score ties the entry before it.
							if(s.userID == playerId) {
								playerRank = s.rank;
							}
							// Only the first entry per distinct value is kept: values 90, 90, 85
							// keep the first 90 and the 85. Because score starts at 0, a first
							// entry valued 0 is also dropped.
							if(s.value == score) {
								continue;
							}
							score = s.value;
							ids.Add(s.userID);
							RankUser user = new RankUser();
							user.score = s;
							friendRankUsers.Add(user);
						}
						string[] s_ids = ids.ToArray();
						// Profiles are paired with scores by position, so the list is marked ready
						// only when the counts match.
						Social.LoadUsers(s_ids, users => {
							friendSearching = false;
							if(users != null) {
								if(users.Length == friendRankUsers.Count) {
									for(int i = 0; i < friendRankUsers.Count; i++) {
										friendRankUsers[i].userProfile = users[i];
									}
									friendOk = true;
								}
							}
							GetGlobalUsers();
						});
					} else {
						friendSearching = false;
						GetGlobalUsers();
					}
				} else {
					friendSearching = false;
					GetGlobalUsers();
				}
			});
		}
	}

	static void GetGlobalUsers() {
		if(!globalOk && !globalSearching) {
			globalSearching = true;
			globalOk = false;
			globalRankUsers = new List<RankUser>();
			ILeaderboard globalLeaderboard = Social.CreateLeaderboard();
			globalLeaderboard.id = GPGSIds.leaderboard_distance;
			globalLeaderboard.userScope = UserScope.Global;
			globalLeaderboard.timeScope = TimeScope.AllTime;
			globalLeaderboard.LoadScores(result => {
				if(result) {
					if(globalLeaderboard.scores.Length > 0) {
						List<string> ids = new List<string>();
						long score = 0L;
						for(int i = 0; i < globalLeaderboard.scores.Length; i++) {
							IScore s = globalLeaderboard.scores[i];
							if(s.value == score) {
								continue;
							}
							score = s.value;
							// Samples the global board: ranks 1 to 10, every 10th rank up to 100,
							// every 100th up to 1000 and every 1000th up to 10000. Rank 35 is
							// dropped, while 40 and 400 are kept. The tie check runs first, so a
							// sampled rank that ties the previous value is left out.
							if(s.rank < 11 || (s.rank < 101 && s.rank % 10 == 0) || (s.rank < 1001 && s.rank % 100 == 0) || (s.rank < 10001 && s.rank % 1000 == 0)) {
								ids.Add(s.userID);
								RankUser user = new RankUser();
								user.score = s;
								globalRankUsers.Add(user);
							}
						}
						string[] s_ids = ids.ToArray();
						Social.LoadUsers(s_ids, users => {
							globalSearching = false;
							if(users != null) {
								if(users.Length == globalRankUsers.Count) {
									for(int i = 0; i < globalRankUsers.Count; i++) {
										globalRankUsers[i].userProfile = users[i];
									}
									globalOk = true;
								}
							}
						});
					} else {
						globalSearching = false;
					}
				} else {
					globalSearching = false;
				}
			});
		}
	}

	public static void ShowLeaderboardUI() {
		if(Application.isEditor)
			return;
		// When not signed in, a tap starts sign-in instead of opening the board.
		if(!authenticated) {
			Auth();
			return;
		}
		string leaderboardId = GPGSIds.leaderboard_distance;
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardId);
		// Retries the friend load, which fetches only while friendOk is false, and then moves on
		// to the global load.
		GetFriendUsers();
	}

	public static void ReportScore(long score) {
		if(Application.isEditor)
			return;
		if(!authenticated) {
			return;
		}
		string leaderboardId = GPGSIds.leaderboard_distance;
		Social.ReportScore(score, leaderboardId, success => {
			Debug.Log(success ? "Reported Score" : "Failed to report score");
		});
	}

	// Achievement
	public static void ShowAchievementsUI() {
		if(Application.isEditor)
			return;
		if(!authenticated) {
			Auth();
			return;
		}
		Social.ShowAchievementsUI();
	}
	
	static void ReportAchievement(int index) {
		if(Application.isEditor)
			return;
		// The local flag is set only in a successful callback, so ReportAchievements keeps
		// resending until a report succeeds.
		Social.ReportProgress(achievementIDs[index], 100D, success => {
			if(success) {
				Debug.Log("実績解除成功");
				User.user.achievements[index] = true;
			} else {
				Debug.Log("実績解除失敗");
			}
		});
	}
	
	public static void ReportAchievements(int meter) {
		if(Application.isEditor)
			return;
		if(!authenticated) {
			return;
		}
		for(int i = 0; i < 10; i++) {
			// Achievement i unlocks at 20*(i+1) meters or more. A meter of 45 reports indices 0
			// and 1, but not 2, which needs more than 59.
			if(meter > ((i + 1) * 20) - 1 && !User.user.achievements[i]) {
				ReportAchievement(i);
			}
		}
	}
}
