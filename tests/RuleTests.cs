/*
 * These tests drive the game scene that SceneTest builds and check the rules behind its features:
 * rank markers, leaderboard ranks, achievements, level pacing, game-over prompts and save
 * compatibility. Leaderboard rows and saved users are written before Start, which resets statics
 * and builds the scene. Private Game members are read, written or invoked through reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, related cases together.
/// </summary>
public class RuleTests : SceneTest
{
	/// <summary>
	/// Looks up a private instance field of Game, such as meter or span, so a test can set or read
	/// it; it returns null for an unknown name.
	/// </summary>
	static FieldInfo Field(string name)
	{
		return typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
	}

	[Fact]
	public void RankMarkersAreLabelledByRankAndAlternateInHeight()
	{
		// Eleven friend rows with scores 11 to 21 (names f11 to f21), all below the saved best of
		// 22.
		Rows(Enumerable.Range(11, 11).Select(s => "LEADERBOARD_DISTANCE_ID\tf" + s + "\tf" + s + "\t" + s + "\tfriend").ToArray());
		Save(new User { bestScore = 22 });
		Start();
		RankPool.rankPool.Init();
		for (int meter = 1; meter <= 12; meter++)
		{
			RankPool.rankPool.NextMeter(meter);
		}
		RankUserIcon[] markers = UnityEngine.Engine.Scene().Where(o => o.name == "rankUser(Clone)").Select(o => o.GetComponent<RankUserIcon>()).ToArray();
		// Markers run from the lowest friend score (11th) up to 1st, then the player's best with
		// no rank label.
		Assert.Equal(new[] { "11th", "10th", "9th", "8th", "7th", "6th", "5th", "4th", "3rd", "2nd", "1st", "" }, markers.Select(m => m.rankText.text));
		Assert.Equal("Your Best", markers[11].text.text);
		// Heights alternate by index: even markers sit at -7.5 and odd ones at -9.
		Assert.Equal(Enumerable.Range(0, 12).Select(i => i % 2 == 0 ? -7.5F : -9F), markers.Select(m => m.transform.position.y));
	}

	[Fact]
	public void LeaderboardsSkipRepeatedScoresAndTheGlobalOneKeepsSteppedRanks()
	{
		// There are 5000 rows with scores 9999 down to 5000, and only u1 to u3 are friends.
		List<string> rows = Enumerable.Range(1, 5000).Select(r => "LEADERBOARD_DISTANCE_ID\tu" + r + "\tu" + r + "\t" + (10000 - r) + (r < 4 ? "\tfriend" : string.Empty)).ToList();
		rows.Add("LEADERBOARD_DISTANCE_ID\tsame\tsame\t9998\tfriend");
		Rows(rows.ToArray());
		Start();
		// The extra 9998 friend row is not listed, so u1, u2 and u3 appear with ranks 1, 2 and 4.
		Assert.Equal(new[] { 1, 2, 4 }, SocialUtility.friendRankUsers.Select(u => u.score.rank));
		int[] ranks = SocialUtility.globalRankUsers.Select(u => u.score.rank).ToArray();
		// Of the probe ranks, only 7, 30, 400 and 5000 are kept in the stepped global list.
		Assert.Equal(new[] { 7, 30, 400, 5000 }, ranks.Intersect(new[] { 3, 7, 15, 30, 250, 400, 5000 }));
		Assert.Equal(ranks.Length, SocialUtility.globalRankUsers.Select(u => u.userProfile.userName).Distinct().Count());
	}

	[Fact]
	public void AchievementsUnlockAtEveryTwentyMetresOnlyOnce()
	{
		Start();
		string file = Path.Combine(data, "achievements.txt");
		// 59 metres unlocks only the 20 and 40 metre achievements. Reporting 60 afterwards appends
		// only the 60 metre one.
		SocialUtility.ReportAchievements(59);
		Assert.Equal(new[] { "ACHIEVEMENT_20M_ID", "ACHIEVEMENT_40M_ID" }, File.ReadAllLines(file));
		SocialUtility.ReportAchievements(60);
		Assert.Equal("ACHIEVEMENT_60M_ID", File.ReadAllLines(file).Last());
		Assert.Equal(3, Count("実績解除成功"));
		Assert.Equal(new[] { true, true, true, false }, User.user.achievements.Take(4));
	}

	[Fact]
	public void LevelRisesEveryTwentyMetresUpToTenAndShortensTheSpawnSpan()
	{
		Start();
		Press("play");
		// Meter 38 gives level 2 with a span of 0.9. Meter 199 reaches the level 10 cap with a
		// span of 0.1, compared to three decimals.
		Field("meter").SetValue(Game.game, 38);
		Step(0.5F);
		Assert.Equal(2, Game.game.level);
		Assert.Equal(0.9F, (float)Field("span").GetValue(Game.game), 3);
		Field("meter").SetValue(Game.game, 199);
		Step(0.5F);
		Assert.Equal(10, Game.game.level);
		Assert.Equal(0.1F, (float)Field("span").GetValue(Game.game), 3);
	}

	[Fact]
	public void GameOversCycleAnInterstitialAndARatePromptAskedOnceOverAHundredMetres()
	{
		Save(new User { totalMeter = 100 });
		Start();
		// Runs three game-overs through the private Interrupt, then checks the cumulative log
		// counts.
		void Cycle(int interstitials, int prompts)
		{
			for (int i = 0; i < 3; i++)
			{
				typeof(Game).GetMethod("Interrupt", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game.game, null);
				Step(2.5F);
			}
			Assert.Equal(interstitials, Count("interstitial ad"));
			Assert.Equal(prompts, Count("rate dialog"));
		}
		// Each cycle adds one interstitial. The rate prompt needs more than 100 metres and
		// offerRate, and appears only once.
		Cycle(1, 0);
		User.user.totalMeter = 101;
		User.user.offerRate = false;
		Cycle(2, 0);
		User.user.offerRate = true;
		Cycle(3, 1);
		Cycle(4, 1);
	}

	[Fact]
	public void CheckCompatibilityReplacesMissingOrResizedArrays()
	{
		var user = new User { heroes = new[] { true, true }, achievements = null };
		user.CheckCompatibility();
		Assert.Equal(new[] { true, false, false }, user.heroes);
		// Null achievements become ten false flags, and a two-slot heroes array becomes three
		// slots with only the first set.
		Assert.Equal(new bool[10], user.achievements);
		user = new User { heroes = null, achievements = new bool[11] };
		user.CheckCompatibility();
		Assert.Equal(new[] { true, false, false }, user.heroes);
		Assert.Equal(10, user.achievements.Length);
		bool[] heroes = { true, false, true };
		user = new User { heroes = heroes };
		user.CheckCompatibility();
		// An array that already has the right length is kept as the same instance.
		Assert.Same(heroes, user.heroes);
	}

	[Fact]
	public void LoadRefusesASaveOfAnotherType()
	{
		using (FileStream file = File.Create(Path.Combine(data, "savedUser.gd")))
		{
			new BinaryFormatter().Serialize(file, new List<int>());
		}
		Assert.Throws<SerializationException>(() => SaveLoad.Load());
	}
}
