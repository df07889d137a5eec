using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GroundText : MonoBehaviour
{
	public static GroundText groundText;
	
	private void Awake()
	{
		groundText = this;
	}

	/// <summary>
	/// Loads one leaderboard and logs each score, then the profiles of its users. Results go only
	/// to the log.
	/// </summary>
	public void Test()
	{
		ILeaderboard leaderboard = Social.CreateLeaderboard();
		leaderboard.id = GPGSIds.leaderboard_distance;
		leaderboard.LoadScores(result =>
		{
			string[] userIDs = new string[leaderboard.scores.Length];  // <- scores is now populated
			
			Debug.Log("Received " + leaderboard.scores.Length + " scores");
			for (int i = 0; i < leaderboard.scores.Length; i++)
			{
				IScore score = leaderboard.scores[i];
				string str = string.Empty;
				str += score.rank.ToString() + "  ";
				str += score.value.ToString() + "  ";
				str += score.formattedValue + "  ";
				str += score.userID + "  ";
				Debug.Log(str);

				// IDs are collected in rank order so all profiles are fetched in one call.
				userIDs[i] = score.userID;
			}
			
			Social.LoadUsers(userIDs, (IUserProfile[] users) =>
			{
				foreach (IUserProfile user in users)
				{
					Debug.Log(user.userName);
					Debug.Log(user.image);
				}
			});
		});
	}
}
