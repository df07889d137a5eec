// Does the Unity player's part: builds the scene that the scripts expect with blank placeholder
// art, starts it, runs its frames, presses its buttons on typed commands and prints what a person
// would see and hear.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The constructor wires every object while Engine.running is false, so no script wakes before
/// Engine.Start at its end.
/// </summary>
public class Scene
{
	/// <summary>
	/// Typed name to action; MakeButton adds one per button, a later button of the same name
	/// replacing the earlier.
	/// </summary>
	public readonly Dictionary<string, Action> commands = new Dictionary<string, Action>();
	/// <summary>
	/// Last line shown per key, null for nothing; Show prints only when it changes.
	/// </summary>
	readonly Dictionary<object, string> seen = new Dictionary<object, string>();
	/// <summary>
	/// Printed as shown or hidden though not clones.
	/// </summary>
	readonly List<GameObject> watched = new List<GameObject>();

	public Scene()
	{
		// Must come first: each new GameObject joins Engine.objects, so this clears whatever an
		// earlier scene left there.
		Engine.Load();
		Assets assets = new GameObject("Main", typeof(Main), typeof(Game), typeof(Language), typeof(RateMyApp), typeof(SE), typeof(Assets)).GetComponent<Assets>();
		// Each public Sprite or AudioClip field of Assets gets a blank asset named after the
		// field, so logs show the field's name.
		foreach (FieldInfo f in typeof(Assets).GetFields())
		{
			if (f.FieldType == typeof(Sprite))
			{
				f.SetValue(assets, new Sprite { name = f.Name });
			}
			else if (f.FieldType == typeof(AudioClip))
			{
				// Length sets how long AudioSource.isPlaying stays true: 60 s for gameBGM, 0.5 s
				// for any other clip.
				f.SetValue(assets, new AudioClip { name = f.Name, length = f.Name == "gameBGM" ? 60F : 0.5F });
			}
		}
		// Prefabs stay out of Engine.Scene, so they are not woken, run or printed; Instantiate's
		// copy is no prefab and joins the scene.
		assets.heroPrefabs = Master.heroNames.Select(n => new GameObject(n, typeof(Animator)) { prefab = true }).ToArray();
		RankUserIcon icon = new GameObject("rankUser", typeof(RectTransform), typeof(RankUserIcon)) { prefab = true }.GetComponent<RankUserIcon>();
		icon.image = Add<Image>("rankImage", icon.transform);
		icon.text = Add<Text>("rankName", icon.transform);
		icon.rankText = Add<Text>("rankText", icon.transform);
		assets.rankUser = icon.gameObject;

		new GameObject("BGM", typeof(BGM));
		Pool pool = new GameObject("Pool", typeof(Pool)).GetComponent<Pool>();
		// Order matters: the bomb is read back by index 1.
		pool.prefabs = new[] { typeof(Bird), typeof(Bomb), typeof(Cactus), typeof(Coin), typeof(Fireball), typeof(Hedgehog) }.Select(Enemy).ToArray();
		Bomb bomb = pool.prefabs[1].GetComponent<Bomb>();
		bomb.spriteRenderer = Add<SpriteRenderer>("bombSprite", bomb.transform);
		bomb.spriteRenderer2 = Add<SpriteRenderer>("explosion", bomb.transform);
		bomb.explosion = bomb.spriteRenderer2.gameObject.AddComponent<Animator>();
		bomb.textMesh = Add<TextMesh>("countdown", bomb.transform);

		Ad ad = new GameObject("Ad", typeof(Ad)).GetComponent<Ad>();
		ad.Android_Banner = "banner-unit";
		ad.Android_Interstitial = "interstitial-unit";
		new GameObject("Analytics", typeof(GoogleAnalyticsV4), typeof(Analytics));
		GameObject thumbnail = new GameObject("thumbnail") { active = false };
		new GameObject("EveryplayUtility", typeof(EveryplayUtility)).GetComponent<EveryplayUtility>().thumbnail = thumbnail;
		new GameObject("RankPool", typeof(RankPool));
		new GameObject("GroundText", typeof(GroundText));
		scriptTexttest bubble = new GameObject("bubble", typeof(scriptTexttest)).GetComponent<scriptTexttest>();
		bubble.bubble = bubble.gameObject;
		bubble.bubbleText = Add<Text>("bubbleText", bubble.transform);

		// A jump of 20 units a second against a gravity of 39 keeps the hero about a second in the air.
		GameObject hero = new GameObject("Hero", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Hero));
		// With the box 2 high the hero's bottom is at -5.7, exactly the ground's top (-6.7 + 1),
		// so the first frame finds it standing there and sends OnCollisionEnter2D.
		hero.transform.position = new Vector3(-8F, -4.7F, 0F);
		hero.GetComponent<Rigidbody2D>().gravityScale = 4F;
		hero.GetComponent<BoxCollider2D>().size = new Vector2(1F, 2F);
		GameObject ground = new GameObject("Ground", typeof(Renderer), typeof(BoxCollider2D), typeof(Ground)) { tag = "Ground" };
		ground.transform.position = new Vector3(0F, -6.7F, 0F);
		ground.GetComponent<BoxCollider2D>().size = new Vector2(60F, 2F);

		UI ui = new GameObject("UI", typeof(RectTransform), typeof(UI), typeof(Canvas)).GetComponent<UI>();
		ui.scoreText = Add<Text>("scoreText", ui.transform);
		ui.rankCanvas = Add<Canvas>("rankCanvas", ui.transform);
		ui.menuGroup = Add<CanvasGroup>("menu", ui.transform);
		ui.bestText = Add<Text>("bestText", ui.menuGroup.transform);
		ui.bestText.text = "BEST";
		ui.bestText.gameObject.SetActive(false);
		ui.coinText = Add<Text>("coinText", ui.menuGroup.transform);
		GameObject play = MakeButton("play", ui.menuGroup.transform, ui.RetryButton, typeof(Image));
		ui.retryButtonImage = play.GetComponent<Image>();
		ui.playButtonText = Add<Text>("playButtonText", play.transform);
		ui.playButtonText.text = "PLAY";
		ui.buttonL = Add<RectTransform>("buttonL", ui.menuGroup.transform);
		ui.bgmButtonImage = MakeButton("bgm", ui.buttonL, ui.BGMButton, typeof(Image)).GetComponent<Image>();
		ui.seButtonImage = MakeButton("se", ui.buttonL, ui.SEButton, typeof(Image)).GetComponent<Image>();
		MakeButton("help", ui.buttonL, ui.HelpButton);
		MakeButton("shop", ui.buttonL, ui.ShopButton);
		MakeButton("ad", ui.buttonL, ui.AdButton);
		ui.buttonR = Add<RectTransform>("buttonR", ui.menuGroup.transform);
		MakeButton("ranking", ui.buttonR, ui.RankingButton);
		MakeButton("achievements", ui.buttonR, ui.AchievementButton);
		ui.replayButton = (RectTransform)MakeButton("replay", ui.menuGroup.transform, ui.ReplayButton).transform;
		ui.replayButton.position = new Vector3(6F, -1F, 0F);
		ui.replayButton.gameObject.SetActive(false);
		ui.replayButtonLD = Add<RectTransform>("replayButtonLD", ui.replayButton);
		// Add left this child at the world origin; a world position of (5, -1.5) under the replay
		// button at (6, -1) makes its local position (-1, -0.5).
		ui.replayButtonLD.position = new Vector3(5F, -1.5F, 0F);

		ui.gameGroup = Add<CanvasGroup>("game", ui.transform);
		// No handler: the command calls OnPointerDown on the first IPointerDownHandler component,
		// and push false leaves out PushButton.
		MakeButton("jump", ui.gameGroup.transform, null, typeof(JumpButton), false);
		MakeButton("pause", ui.gameGroup.transform, ui.PauseButton);
		ui.pauseGroup = Add<CanvasGroup>("pause", ui.transform);
		MakeButton("unpause", ui.pauseGroup.transform, ui.UnpuauseButton);
		ui.helpGroup = Add<CanvasGroup>("help", ui.transform);
		ui.helpText = Add<Text>("helpText", ui.helpGroup.transform);
		MakeButton("helpback", ui.helpGroup.transform, ui.HelpBackButton, null, false);
		ui.shopGroup = Add<CanvasGroup>("shop", ui.transform);
		ui.ShopHeroButtonTexts = new Text[Master.heroNames.Length];
		for (int i = 0; i < ui.ShopHeroButtonTexts.Length; i++)
		{
			// Copied per pass because a for loop shares one variable; without it, with three
			// heroes every button would call ShopHeroButton(3).
			int heroIndex = i;
			// Commands are hero 0, hero 1 and so on, inner space included.
			ui.ShopHeroButtonTexts[i] = Add<Text>("shopHero" + i, MakeButton("hero " + i, ui.shopGroup.transform, () => ui.ShopHeroButton(heroIndex)).transform);
		}
		MakeButton("shopback", ui.shopGroup.transform, ui.ShopBackButon);
		// Only the menu starts shown: these block no raycasts, so their buttons are refused, and
		// Watch prints no heading until alpha is 1 and raycasts are blocked.
		foreach (CanvasGroup group in new[] { ui.gameGroup, ui.pauseGroup, ui.helpGroup, ui.shopGroup })
		{
			group.alpha = 0F;
			group.blocksRaycasts = false;
		}

		commands["rate"] = () => Rate(0);
		commands["later"] = () => Rate(1);
		commands["nothanks"] = () => Rate(2);
		commands["leaderboardlog"] = () => GroundText.groundText.Test();
		watched.AddRange(new[] { ui.bestText.gameObject, ui.replayButton.gameObject, thumbnail, ui.buttonR.gameObject, ui.playButtonText.gameObject });
		// Sets Engine.running so later AddComponent calls wake scripts at once, and sends Awake to
		// every scene script now; Start waits for the first Frame.
		Engine.Start();
	}

	/// <summary>
	/// SetParent keeps world position, so the child sits at the world origin with the negated
	/// parent position as its local one.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component
	{
		var go = new GameObject(name, typeof(RectTransform), typeof(T));
		go.transform.SetParent(parent);
		return go.GetComponent<T>();
	}

	static GameObject Enemy(Type script)
	{
		// Trigger boxes are overlapped, not stood on, and Physics reports them as
		// OnTriggerEnter2D.
		var go = new GameObject(script.Name, script, typeof(BoxCollider2D)) { prefab = true, tag = script == typeof(Coin) ? "Coin" : "Enemy" };
		BoxCollider2D box = go.GetComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(1F, script == typeof(Cactus) ? 2F : 1F);
		return go;
	}

	/// <summary>
	/// A button pressed by the command of its name; a handler left null is the pointer-down of the
	/// extra component.
	/// </summary>
	GameObject MakeButton(string command, Transform parent, Action handler, Type extra = null, bool push = true)
	{
		var types = new List<Type> { typeof(RectTransform), typeof(Button) };
		if (push)
		{
			types.Add(typeof(PushButton));
		}
		if (extra != null)
		{
			types.Add(extra);
		}
		var go = new GameObject(command, types.ToArray());
		go.transform.SetParent(parent);
		// The handler component is looked up at each press, not now.
		commands[command] = () => Press(go, handler ?? (() => go.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData())));
		return go;
	}

	/// <summary>
	/// As the event system would: refused when its screen blocks no raycasts, it is hidden or its
	/// Button is disabled; else PushButton.Push, then the handler.
	/// </summary>
	void Press(GameObject go, Action handler)
	{
		// Starts at the button itself and checks blocksRaycasts only, so a group faded to alpha 0
		// that still blocks raycasts lets presses through.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (t.gameObject.GetComponent<CanvasGroup>() is CanvasGroup group && !group.blocksRaycasts)
			{
				Console.WriteLine(go.name + " refused: " + t.gameObject.name + " is not shown");
				return;
			}
		}
		// activeInHierarchy is false if the button or any parent is inactive.
		if (!go.activeInHierarchy || !go.GetComponent<Button>().enabled)
		{
			Console.WriteLine(go.name + " refused: " + (go.activeInHierarchy ? "not ready" : "hidden"));
			return;
		}
		go.GetComponent<PushButton>()?.Push();
		handler();
	}

	void Rate(int button)
	{
		if (MobileNativeRateUs.open == null)
		{
			Console.WriteLine("no rate dialog is open");
		}
		else
		{
			MobileNativeRateUs.open.Press(button);
		}
	}

	/// <summary>
	/// Runs a command; false for quit. An unknown one prints the list.
	/// </summary>
	public bool Command(string line)
	{
		line = line.Trim();
		if (line == "quit")
		{
			return false;
		}
		if (commands.TryGetValue(line, out Action action))
		{
			action();
		}
		else if (line.Length > 0)
		{
			Console.WriteLine("commands: " + string.Join(", ", commands.Keys) + ", quit");
		}
		return true;
	}

	public void Frame(float seconds)
	{
		// Watch runs after the whole frame, so it prints what scripts, coroutines, tweens and
		// destroys left.
		Engine.Frame(seconds);
		Watch();
	}

	/// <summary>
	/// Prints a line for each change a person would see: the screen shown, shown texts and images,
	/// objects shown or hidden, and the hero's animation.
	/// </summary>
	void Watch()
	{
		foreach (GameObject go in Engine.Scene())
		{
			// Checked before the hidden-object skip, using activeSelf, so a watched or cloned
			// object reports its own flag even under a hidden parent.
			if (watched.Contains(go) || go.name.EndsWith("(Clone)"))
			{
				Show(go, go.name + (go.activeSelf ? " shown" : " hidden"));
			}
			// Skipped components leave seen untouched, so text unchanged while hidden is not
			// printed again on reappearing.
			if (!go.activeInHierarchy)
			{
				continue;
			}
			foreach (Component c in go.components)
			{
				if (c is Text text)
				{
					// Empty text records null, so the next non-empty text prints even if it
					// matches an earlier one.
					Show(text, text.text.Length == 0 ? null : go.name + ": " + text.text);
				}
				else if (c is Image image && image.sprite != null)
				{
					Show(image, go.name + ": " + image.sprite.name);
				}
				else if (c is CanvasGroup group)
				{
					// A screen counts as shown only at full alpha while blocking raycasts.
					Show(group, group.alpha >= 1F && group.blocksRaycasts ? "== " + go.name + " ==" : null);
				}
			}
		}
		// A missing animator or state records null.
		Show(Hero.hero, Hero.hero.animator?.state == null ? null : "hero: " + Hero.hero.animator.state);
	}

	void Show(object key, string line)
	{
		if (seen.TryGetValue(key, out string last) && last == line)
		{
			return;
		}
		seen[key] = line;
		if (line != null)
		{
			Console.WriteLine(line);
		}
	}
}
