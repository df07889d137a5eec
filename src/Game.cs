/*
 * Runs one play session. Init resets the state and starts the hero, music and recording. While
 * gaming is true, Update scrolls the ground, counts distance and spawns pooled enemies. GameOver
 * saves and reports scores, then starts a delayed sequence that ends with the game-over screen
 * and, on some runs, an ad or a rate prompt. Enemies call DeleteEnemy to leave the tracked list
 * and return to the pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class Game : MonoBehaviour
{
	public static Game game;
	public bool gaming;
	private int meter;
	/// <summary>
	/// Holds each spawned object still in play, so Clear can return all of them to the pool on
	/// restart.
	/// </summary>
	private List<GameObject> enemies = new List<GameObject>();
	public int level;
	private float span;
	private float mytime;
	private float emitTime;
	/// <summary>
	/// Cycles 0, 1, 2 over successive game overs and picks which interruption Interrupt shows.
	/// </summary>
	private int interruptCount;
	private bool askedRate;

	private void Awake()
	{
		game = this;
	}

	public void Init()
	{
		Clear();
		EveryplayUtility.everyplayUtility.thumbnail.SetActive(false);
		UI.ui.replayButton.gameObject.SetActive(false);
		if (UI.ui.bestText.gameObject.activeSelf)
		{
			UI.ui.bestText.gameObject.SetActive(false);
		}

		Ad.ad.HideBanner();
		gaming = true;
		meter = 0;
		UI.ui.scoreText.text = "0m";
		level = 1;
		span = 1f;
		mytime = 0;
		emitTime = 0;
		RankPool.rankPool.Init();
		Hero.hero.RunStart();
		BGM.bgm.Play(Assets.assets.gameBGM, 0.7f);
		EveryplayUtility.everyplayUtility.RecordStart();
    }

	private void Clear()
	{
		for (int i = 0; i < enemies.Count; i++)
		{
			Pool.pool.Delete(enemies[i]);
		}
		enemies.Clear();
	}

	public void DeleteEnemy(GameObject go)
	{
		enemies.Remove(go);
		Pool.pool.Delete(go);
	}
	
	private void Update()
	{
		if (gaming)
		{
			Ground.ground.Scroll();

			// メーター
			mytime += Time.deltaTime;
			// One meter per half second; subtracting 0.5 keeps the leftover time, so a long frame
			// does not lose it.
			if (mytime > 0.5f)
			{
				mytime -= 0.5f;
				meter++;
				UI.ui.scoreText.text = meter + "m";
				RankPool.rankPool.NextMeter(meter);

				// レベル
				level = (meter / 20) + 1;
				if (level > 10)
				{
					level = 10;
				}
				span = 0.1f + (10 - level) * 0.1f;
			}

			// 敵
			emitTime += Time.deltaTime;
			if (emitTime > span)
			{
				emitTime -= span;
				// Every pool prefab is equally likely at every level; only the spawn interval
				// changes.
				int r = UnityEngine.Random.Range(0, Pool.pool.prefabs.Length);
				GameObject enemy = Pool.pool.Make(r);
				enemies.Add(enemy);
				// Init sets the start position after Make has zeroed the transform of a reused
				// object.
				enemy.GetComponent<Enemy>().Init();
			}
		}
	}

	public void Pause()
	{
		gaming = false;
		// A time scale of zero also halts physics and the waits that use scaled time, not just the
		// spawn loop.
		Time.timeScale = 0;
	}

	public void Unpause()
	{
		gaming = true;
		Time.timeScale = 1;
	}

	public void GameOver()
	{
		gaming = false;
		// Each run adds to totalMeter, which Interrupt checks before it offers the rate dialog.
		User.user.totalMeter += meter;

		if (meter > User.user.bestScore)
		{
			User.user.bestScore = meter;
			SocialUtility.ReportScore(meter);
			UI.ui.bestText.gameObject.SetActive(true);
		}

		SocialUtility.ReportAchievements(meter);
		SaveLoad.Save();
		BGM.bgm.Stop();

		// アナリティクス
		if (!Application.isEditor && !Analytics.isTestDevice)
		{
			Analytics.googleAnalytics.LogEvent(new EventHitBuilder()
				.SetEventCategory("Game")
				.SetEventAction("Over")
				.SetEventLabel(Master.heroNames[User.user.hero])
				.SetEventValue(1)
				.SetCustomMetric(1, meter.ToString()));
		}

		Ad.ad.ShowBanner();
		StartCoroutine(GameOverDelay());
	}

	/// <summary>
	/// Five thumbnails 0.2 seconds apart cover about one second after the crash, and recording
	/// stops after the last one.
	/// </summary>
	private IEnumerator GameOverDelay()
	{
		EveryplayUtility.everyplayUtility.TakeThumbnail();
		yield return new WaitForSeconds(0.2f);
		EveryplayUtility.everyplayUtility.TakeThumbnail();
		yield return new WaitForSeconds(0.2f);
		EveryplayUtility.everyplayUtility.TakeThumbnail();
		yield return new WaitForSeconds(0.2f);
		EveryplayUtility.everyplayUtility.TakeThumbnail();
		yield return new WaitForSeconds(0.2f);
		EveryplayUtility.everyplayUtility.TakeThumbnail();
		yield return new WaitForSeconds(0.2f);

		EveryplayUtility.everyplayUtility.RecordStop(meter);
		EveryplayUtility.everyplayUtility.ShowThumbnail();

		UI.ui.GameOver();
		Interrupt();
	}

	private void Interrupt()
	{
		// Count 0 shows the interstitial. Count 1 offers the rate dialog once per session, if the
		// user allows it and the total is over 100 meters. Count 2 shows nothing.
		if (interruptCount == 0)
		{
			Ad.ad.ShowInterstitial();
		}
		else if (interruptCount == 1)
		{
			if (User.user.offerRate && !askedRate && User.user.totalMeter > 100)
			{
				askedRate = true;
				RateMyApp.rateMyApp.RateDialog();
			}
		}

		interruptCount++;
		if (interruptCount == 3)
		{
			interruptCount = 0;
		}
	}
}
