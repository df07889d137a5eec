/*
 * Controls the menus. Button handlers move between the menu, help, shop, game and pause panels by
 * fading one CanvasGroup out while another fades in. They pass game actions on to Game, Hero,
 * SocialUtility and Everyplay. Init redraws coins, audio toggles, the replay thumbnail layout and
 * the shop labels from User.user, so it must run after the user is loaded. Purchases and hero
 * choices are saved at once through SaveLoad.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Collections;

public class UI : MonoBehaviour {
	public static UI ui;

	public Text scoreText;
	public Text bestText;
	public Text coinText;

	public Image bgmButtonImage;
	public Image seButtonImage;

	public CanvasGroup menuGroup;
	public CanvasGroup helpGroup;
	public CanvasGroup gameGroup;
	public CanvasGroup pauseGroup;
	public CanvasGroup shopGroup;

	public Image retryButtonImage;
	public Text playButtonText;
	public RectTransform buttonL;
	public RectTransform buttonR;

	public Canvas rankCanvas;

	public RectTransform replayButton;
	public RectTransform replayButtonLD;

	public Text helpText;

	public Text[] ShopHeroButtonTexts;

	void Awake() {
		ui = this;
	}

	public void Init() {
		coinText.text = new StringBuilder().Append(User.user.coin.ToString()).Append("c").ToString();
		menuGroup.blocksRaycasts = true;
		bgmButtonImage.sprite = User.user.bgm ? Assets.assets.bgmOnButton : Assets.assets.bgmOffButton;
		seButtonImage.sprite = User.user.se ? Assets.assets.seOnButton : Assets.assets.seOffButton;
		// The replay button keeps the screen's proportions at 320 wide: a screen 1080 wide and
		// 1920 high gives 1.78, so the button is about 320 by 569.
		float aspectRate = (float)Screen.height / Screen.width;
		replayButton.sizeDelta = new Vector2(320F, 320F * aspectRate);
		// The thumbnail sits 2 units in front of the button and is scaled to twice the offset
		// between the button and replayButtonLD.
		EveryplayUtility.everyplayUtility.thumbnail.transform.position = replayButton.transform.position + new Vector3(0F, 0F, -2F);
		Vector3 diff = (replayButton.transform.position - replayButtonLD.transform.position) * 2;
		EveryplayUtility.everyplayUtility.thumbnail.transform.localScale = new Vector3(diff.x, diff.y, 1F);
		// Indexes heroes and Master.heroPrices by the text index, so both need at least as many
		// entries as there are shop texts.
		for(int i = 0; i < ShopHeroButtonTexts.Length; i++) {
			if(User.user.heroes[i]) {
				ShopHeroButtonTexts[i].text = "PLAY";
			} else {
				ShopHeroButtonTexts[i].text = new StringBuilder().Append(Master.heroPrices[i]).Append("c").ToString();
			}
		}
	}

	// Touch
	public void RetryButton() {
		StartCoroutine(FadeOut(menuGroup));
		StartCoroutine(FadeIn(gameGroup));
		Game.game.Init();
	}

	public void GameOver() {
		// Swaps the play button for retry only on the first game over; the sprite check stops
		// later calls from doing it again. It also shows buttonR, which SaveLoad.Load hides when
		// there is no save.
		if(retryButtonImage.sprite != Assets.assets.retryButton) {
			retryButtonImage.sprite = Assets.assets.retryButton;
			playButtonText.gameObject.SetActive(false);
			buttonR.gameObject.SetActive(true);
		}
		StartCoroutine(FadeOut(gameGroup));
		StartCoroutine(FadeIn(menuGroup));
	}

	public void JumpButton() {
		if(!Game.game.gaming) return;
		Hero.hero.Tap();
	}

	public void PauseButton() {
		if(!Game.game.gaming) return;
		Game.game.Pause();
		StartCoroutine(FadeOut(gameGroup));
		StartCoroutine(FadeIn(pauseGroup));
	}

	public void UnpuauseButton() {
		Game.game.Unpause();
		StartCoroutine(FadeOut(pauseGroup));
		StartCoroutine(FadeIn(gameGroup));
	}

	public void BGMButton() {
		User.user.bgm = !User.user.bgm;
		bgmButtonImage.sprite = User.user.bgm ? Assets.assets.bgmOnButton : Assets.assets.bgmOffButton;
	}

	public void SEButton() {
		User.user.se = !User.user.se;
		seButtonImage.sprite = User.user.se ? Assets.assets.seOnButton : Assets.assets.seOffButton;
	}

	public void HelpButton() {
		StartCoroutine(FadeOut(menuGroup));
		StartCoroutine(FadeIn(helpGroup));
	}

	public void HelpBackButton() {
		SE.se.Play(Assets.assets.buttonSE, 1F);
		StartCoroutine(FadeOut(helpGroup));
		StartCoroutine(FadeIn(menuGroup));
	}

	public void ShopButton() {
		StartCoroutine(FadeOut(menuGroup));
		StartCoroutine(FadeIn(shopGroup));
	}

	public void ShopBackButon() {
		StartCoroutine(FadeOut(shopGroup));
		StartCoroutine(FadeIn(menuGroup));
	}

	/// <summary>
	/// An owned hero is selected at once; otherwise the hero is bought only if coins cover the
	/// price. With too few coins, nothing happens.
	/// </summary>
	public void ShopHeroButton(int heroIndex) {
		if(User.user.heroes[heroIndex]) {
			User.user.hero = heroIndex;
			Hero.hero.Init();
			SaveLoad.Save();
			ShopBackButon();
		} else if(User.user.coin >= Master.heroPrices[heroIndex]) {
			User.user.heroes[heroIndex] = true;
			User.user.coin -= Master.heroPrices[heroIndex];
			User.user.hero = heroIndex;
			Hero.hero.Init();
			SaveLoad.Save();
			coinText.text = new StringBuilder().Append(User.user.coin.ToString()).Append("c").ToString();
			ShopHeroButtonTexts[heroIndex].text = "PLAY";
			ShopBackButon();
			if(!Application.isEditor && !Analytics.isTestDevice) {
				Analytics.googleAnalytics.LogEvent("Shop", "Hero", Master.heroNames[User.user.hero], 1L);
			}
		}
	}

	public void RankingButton() {
		SocialUtility.ShowLeaderboardUI();
	}

	public void AchievementButton() {
		SocialUtility.ShowAchievementsUI();
	}

	public void ReplayButton() {
		Everyplay.ShowSharingModal();
	}

	public void AdButton() {
		Application.OpenURL("market://details?id=com.evlelor.Zigzag");
		if(!Application.isEditor && !Analytics.isTestDevice) {
			Analytics.googleAnalytics.LogEvent("Ad", "MyApp", "Zigzag", 1L);
		}
	}

	IEnumerator FadeOut(CanvasGroup canvasGroup) {
		// Raycasts turn off first, so a fading panel stops taking taps at once. Alpha steps
		// through 1, 0.67 and 0.34 over three frames, then goes to 0.
		canvasGroup.blocksRaycasts = false;
		for(int i = 0; i < 3; ++i) {
			canvasGroup.alpha = 1F - (0.33F * i);
			yield return null;
		}
		canvasGroup.alpha = 0F;
	}

	IEnumerator FadeIn(CanvasGroup canvasGroup) {
		for(int i = 0; i < 3; ++i) {
			canvasGroup.alpha = 0.33F * i;
			yield return null;
		}
		canvasGroup.alpha = 1F;
		// Input comes back only when the panel is fully visible, after alpha steps through 0, 0.33
		// and 0.66 and then reaches 1.
		canvasGroup.blocksRaycasts = true;
	}
}
