/*
 * Plays the game's jobs end to end, one test each, by driving the scene through inherited helpers:
 * Start boots it, Press issues a player command, Step advances time, and Run plays a whole run to
 * game over. Each test then checks the UI text, the shared singletons (User.user, UI.ui,
 * Hero.hero, Pool.pool), the captured log and the files written under data. Save and Rows seed the
 * saved user and the leaderboard rows before Start, so they must be called first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, played through the player's scene and commands.
/// </summary>
public class JobTests : SceneTest
{
	/// <summary>
	/// Unity names an instantiated copy after its source with a "(Clone)" suffix, so only spawned
	/// copies match here, never the originals. The result is empty when none exist.
	/// </summary>
	static GameObject[] Clones(string name)
	{
		return Engine.Scene().Where(o => o.name == name + "(Clone)").ToArray();
	}

	[Fact]
	public void StartShowsTheMenuInTheLocalesLanguage()
	{
		// LC_ALL is process-wide, so it is cleared straight after Start to keep the locale from
		// reaching later tests.
		Environment.SetEnvironmentVariable("LC_ALL", "ja_JP.UTF-8");
		Start();
		Environment.SetEnvironmentVariable("LC_ALL", null);
		Assert.Contains("== menu ==", log.ToString());
		Assert.StartsWith("1. 敵を避けるためにジャンプ！", UI.ui.helpText.text);
		Assert.Equal("0c", UI.ui.coinText.text);
		// The first hero shows PLAY because it is already owned, while the other two show their
		// price.
		Assert.Equal(new[] { "PLAY", "100c", "100c" }, UI.ui.ShopHeroButtonTexts.Select(t => t.text));
		Assert.False(UI.ui.buttonR.gameObject.activeSelf);
	}

	[Fact]
	public void ARunCountsMetresAndSpawnsAndRecyclesEnemies()
	{
		Start();
		Press("play");
		Step(6F);
		// Six seconds of stepping must give exactly 12m, so any change to how metres build up
		// breaks this value.
		Assert.Equal("12m", UI.ui.scoreText.text);
		GameObject bird = Assert.Single(Clones("Bird"));
		// The bird has already been recycled: it is deactivated and parented under the pool, not
		// destroyed, while the hedgehog is still live.
		Assert.False(bird.activeSelf);
		Assert.Same(Pool.pool.transform, bird.transform.parent);
		Assert.True(Assert.Single(Clones("Hedgehog")).activeSelf);
	}

	[Fact]
	public void JumpRisesAndLands()
	{
		Start();
		Press("play");
		Press("jump");
		Assert.Equal("JumpUp", Hero.hero.animator.state);
		// This is checked before any Step, so the press alone must lift the hero above -3, which
		// is well over the -4.7 landing height asserted below.
		Assert.True(Hero.hero.transform.position.y > -3F);
		Step(0.5F);
		Assert.Equal("JumpDown", Hero.hero.animator.state);
		// With the earlier 0.5 this makes 1.1 seconds in total, enough for the whole arc back to
		// the ground within 0.01.
		Step(0.6F);
		Assert.Equal("Run", Hero.hero.animator.state);
		Assert.Equal(-4.7F, Hero.hero.transform.position.y, 0.01F);
		Assert.Contains("sound landSE plays at volume 0.5", log.ToString());
	}

	[Fact]
	public void ACoinCounts()
	{
		Start();
		Press("play");
		Step(4F);
		Assert.Equal(1, User.user.coin);
		Assert.Equal("1c", UI.ui.coinText.text);
		// A collected coin is deactivated rather than destroyed.
		Assert.False(Assert.Single(Clones("Coin")).activeSelf);
	}

	[Fact]
	public void MeetingAnEnemyEndsTheRunWithTheBestSavedAndReported()
	{
		Start();
		Run();
		Assert.Equal(21, User.user.bestScore);
		// Only the last line starting with "hero: " counts, so the earlier animation states in the
		// log don't matter.
		Assert.Equal("hero: Damage", log.ToString().Split('\n').Last(l => l.StartsWith("hero: ")).Trim());
		Assert.True(UI.ui.bestText.gameObject.activeSelf);
		Assert.True(UI.ui.buttonR.gameObject.activeSelf);
		Assert.Equal(Assets.assets.retryButton, UI.ui.retryButtonImage.sprite);
		Assert.Contains("\t21", File.ReadAllText(Path.Combine(data, "leaderboards.tsv")));
		Assert.Equal(new[] { "ACHIEVEMENT_20M_ID" }, File.ReadAllLines(Path.Combine(data, "achievements.txt")));
		// Dropping the in-memory user before Load proves the best score and the achievement come
		// back from disk.
		User.user = null;
		SaveLoad.Load();
		Assert.Equal(21, User.user.bestScore);
		Assert.True(User.user.achievements[0]);
	}

	[Fact]
	public void PauseStopsTheRunAndUnpauseGoesOn()
	{
		Start();
		Press("play");
		Press("pause");
		Assert.Contains("== pause ==", log.ToString());
		string score = UI.ui.scoreText.text;
		// Two seconds pass while paused and the score text must not change.
		Step(2F);
		Assert.Equal(score, UI.ui.scoreText.text);
		Press("unpause");
		Step(1F);
		Assert.NotEqual(score, UI.ui.scoreText.text);
	}

	[Fact]
	public void MusicAndSoundTogglesSilenceTheRun()
	{
		Start();
		Press("bgm");
		Press("se");
		Assert.Equal("bgmOffButton", UI.ui.bgmButtonImage.sprite.name);
		Assert.Equal("seOffButton", UI.ui.seButtonImage.sprite.name);
		// The log is cleared so that any sounds logged before this point can't affect the check
		// that no sound plays afterwards.
		log.GetStringBuilder().Clear();
		Press("play");
		Press("jump");
		Assert.DoesNotContain("plays", log.ToString());
	}

	[Fact]
	public void HelpOpensAndGoesBack()
	{
		Start();
		Press("help");
		Assert.True(UI.ui.helpGroup.blocksRaycasts);
		Press("helpback");
		Assert.True(UI.ui.menuGroup.blocksRaycasts);
		// One menu line comes from Start and one from going back from help.
		Assert.Equal(2, Count("== menu =="));
	}

	[Fact]
	public void ShopBuysWithEnoughCoinsRefusesTooFewAndPicksAnOwnedHero()
	{
		// 150 coins buy hero 1 at 100, leaving 50. That is too few for hero 2, so the shop stays
		// open.
		Save(new User { coin = 150 });
		Start();
		Press("shop");
		Press("hero 1");
		Assert.Equal(50, User.user.coin);
		Assert.Equal(1, User.user.hero);
		Assert.Equal("PLAY", UI.ui.ShopHeroButtonTexts[1].text);
		Assert.Contains("analytics event Shop / Hero / Cat / 1", log.ToString());
		// This wait clears the short window in which a repeated press is refused.
		Step(1F);
		Press("shop");
		Press("hero 2");
		Assert.Equal(50, User.user.coin);
		Assert.True(UI.ui.shopGroup.blocksRaycasts);
		Press("hero 0");
		Assert.Equal(0, User.user.hero);
		// Choosing hero 0 swaps the spawned hero: one Man and no Cat.
		Assert.Single(Clones("Man"));
		Assert.Empty(Clones("Cat"));
	}

	[Fact]
	public void RankingShowsTheLeaderboard()
	{
		// Each tab-separated row holds the board id, user id, name, score and an optional friend
		// flag. The ranking orders by score, so ann's 70 comes first even though her row is listed
		// second.
		Rows("LEADERBOARD_DISTANCE_ID\tb\tbob\t30\tfriend", "LEADERBOARD_DISTANCE_ID\ta\tann\t70");
		Save(new User());
		Start();
		Press("ranking");
		Assert.Contains("1. ann 70\n2. bob 30", log.ToString());
	}

	[Fact]
	public void AchievementsShowTheUnlockedOnes()
	{
		File.WriteAllText(Path.Combine(data, "achievements.txt"), "ACHIEVEMENT_20M_ID\n");
		Save(new User());
		Start();
		Press("achievements");
		Assert.Contains("unlocked ACHIEVEMENT_20M_ID", log.ToString());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void RankMarkersComeFromTheLeaderboardDuringARun(bool friend)
	{
		Rows("LEADERBOARD_DISTANCE_ID\tb\tbob\t12" + (friend ? "\tfriend" : string.Empty));
		Start();
		Press("play");
		Step(1.2F);
		RankUserIcon marker = Assert.Single(Clones("rankUser")).GetComponent<RankUserIcon>();
		Assert.Equal("bob", marker.text.text);
		Assert.Equal("1st", marker.rankText.text);
		// The friend flag alone decides the marker colour: blue for a friend, black otherwise.
		Assert.Equal(friend ? Color.blue : Color.black, marker.text.color);
	}

	[Fact]
	public void ReplayIsSharedAfterARun()
	{
		Start();
		Run();
		Assert.True(UI.ui.replayButton.gameObject.activeSelf);
		Assert.True(EveryplayUtility.everyplayUtility.thumbnail.activeSelf);
		Press("replay");
		Assert.Contains("sharing a replay, Meter 21, 5 thumbnails", log.ToString());
	}

	[Fact]
	public void AdButtonOpensTheAppsPage()
	{
		Start();
		Press("ad");
		Assert.Contains("open URL market://details?id=com.evlelor.Zigzag", log.ToString());
		Assert.Contains("analytics event Ad / MyApp / Zigzag / 1", log.ToString());
	}

	[Theory]
	[InlineData("rate", MNDialogResult.RATED, false)]
	[InlineData("later", MNDialogResult.REMIND, true)]
	[InlineData("nothanks", MNDialogResult.DECLINED, false)]
	public void RateDialogAnswers(string command, MNDialogResult result, bool offerRate)
	{
		// Starting from 200 total metres, two 21m runs must be enough to open the dialog.
		Save(new User { totalMeter = 200 });
		Start();
		Run();
		Run();
		Assert.Contains("rate dialog: Like this game?", log.ToString());
		scene.Command(command);
		Assert.Contains("analytics event Rate / Dialog / " + result, log.ToString());
		Assert.Equal(offerRate, User.user.offerRate);
		Assert.Equal(result == MNDialogResult.RATED, log.ToString().Contains("open URL market://details?id=com.evlelor.Cookie"));
		// Load runs after an in-memory change that was never saved, so the offerRate read
		// afterwards must have been saved when the answer was given.
		User.user.bgm = false;
		SaveLoad.Load();
		Assert.Equal(offerRate, User.user.offerRate);
	}

	[Fact]
	public void ASecondStartLoadsTheSave()
	{
		Start();
		Press("bgm");
		Run();
		Start();
		Assert.False(User.user.bgm);
		Assert.Equal(21, User.user.bestScore);
		Assert.True(UI.ui.buttonR.gameObject.activeSelf);
		Assert.Equal("bgmOffButton", UI.ui.bgmButtonImage.sprite.name);
	}

	[Fact]
	public void InterstitialShowsOnTheFirstOfThreeGameOvers()
	{
		Start();
		Run();
		// Ads show on game overs 1 and 4, so two silent ones follow each shown one.
		Assert.Equal(1, Count("interstitial ad"));
		Run();
		Run();
		Assert.Equal(1, Count("interstitial ad"));
		Run();
		Assert.Equal(2, Count("interstitial ad"));
	}

	[Fact]
	public void ASecondPressWithinThePunchIsRefused()
	{
		Start();
		Press("bgm");
		Press("bgm");
		// The second press comes too soon, so bgm stays off from the first press. After one second
		// the third press turns it back on.
		Assert.Contains("bgm refused: not ready", log.ToString());
		Assert.False(User.user.bgm);
		Step(1F);
		Press("bgm");
		Assert.True(User.user.bgm);
	}

	[Fact]
	public void LeaderboardLogListsScoresAndUsers()
	{
		Rows("LEADERBOARD_DISTANCE_ID\tb\tbob\t30\tfriend", "LEADERBOARD_DISTANCE_ID\ta\tann\t70");
		Start();
		Press("leaderboardlog");
		// Each score line gives the rank, the score twice and the user id, followed by the names
		// resolved for those users.
		Assert.Contains("Received 2 scores\n1  70  70  a  \n2  30  30  b  \nann\n\nbob\n", log.ToString());
	}

	[Fact]
	public void BubbleShowsTheGlyphSample()
	{
		Start();
		Assert.StartsWith("☺☻♥♦♣♠", Engine.Scene().Single(o => o.name == "bubbleText").GetComponent<Text>().text);
	}
}
