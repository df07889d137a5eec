/*
 * Shows leaderboard markers during a run. On each meter, NextMeter checks whether the player's
 * best, a friend's score or a sampled global score equals the meter plus ten, and spawns an icon
 * for it. Icons come from a pooled stack and are tracked in transforms while visible. They slide
 * left in Update and go back to the pool once off screen. Init must run before each run to clear
 * the icons and rewind both cursors into SocialUtility's lists.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;

public class RankPool : MonoBehaviour {
	public static RankPool rankPool;

	private int lastMeter = 0;
	private bool shita = false;
	/// <summary>
	/// Inactive icons ready for reuse; Make pops one from here before it instantiates a new one.
	/// </summary>
	private Stack<GameObject> stack = new Stack<GameObject>();
	private List<Transform> transforms = new List<Transform>();

	private int friendIndex;
	private int globalIndex;

	void Awake() {
		rankPool = this;
	}

	RankUserIcon Make(int meter, Texture2D tex, string name, Color color, int rank) {
		GameObject go;
		if(stack.Count == 0) {
			go = Instantiate(Assets.assets.rankUser);
			go.transform.SetParent(UI.ui.rankCanvas.transform);
		} else {
			go = stack.Pop();
			go.SetActive(true);
		}
		float y = -7.5F;
		// Markers on consecutive meters would overlap, so the second one is lowered. Meters 50, 51
		// and 52 get y values of -7.5, -9 and -7.5, because shita clears the offset again for the
		// third.
		if(!shita && lastMeter == meter - 1) {
			y = -9F;
			shita = true;
		} else if(shita) {
			shita = false;
		}
		lastMeter = meter;
		go.transform.position = new Vector3(42, y, -5);
		go.transform.localScale = Vector3.one;
		transforms.Add(go.transform);
		RankUserIcon rui = go.GetComponent<RankUserIcon>();
		if(tex == null) {
			rui.image.sprite = Assets.assets.emptyIcon;
		} else {
			// The texture becomes a centred sprite at 96 pixels per unit; without a texture the
			// placeholder icon is used.
			rui.image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5F, 0.5F), 96);
		}
		rui.text.text = name;
		rui.text.color = color;
		string rankString = string.Empty;
		// Rank 0 means unknown and leaves the label empty; ranks above 3 take th, so 4 becomes
		// 4th.
		if(rank == 1) {
			rankString = "1st";
		} else if(rank == 2) {
			rankString = "2nd";
		} else if(rank == 3) {
			rankString = "3rd";
		} else if(rank > 0) {
			rankString = new StringBuilder().Append(rank.ToString()).Append("th").ToString();
		}
		rui.rankText.text = rankString;
		rui.rankText.color = color;
		return rui;
	}

	void Delete(GameObject go) {
		go.SetActive(false);
		transforms.Remove(go.transform);
		stack.Push(go);
	}

	public void Init() {
		lastMeter = 0;
		shita = false;
		// Delete removes entries from transforms, so the loop walks a copy.
		List<Transform> ts = new List<Transform>(transforms);
		for(int i = 0; i < ts.Count; i++) {
			Delete(ts[i].gameObject);
		}
		ts.Clear();
		if(SocialUtility.friendOk) {
			// The cursors start at the last entry and move toward index 0 as matching scores are
			// reached.
			friendIndex = SocialUtility.friendRankUsers.Count - 1;
		}
		if(SocialUtility.globalOk) {
			globalIndex = SocialUtility.globalRankUsers.Count - 1;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Game.game.gaming) {
			// The loop runs backward because Delete removes the current element from transforms.
			for(int i = transforms.Count - 1; i >= 0; i--) {
				Transform t = transforms[i];
				t.Translate(Vector3.left * Time.deltaTime * 10F);
				if(t.position.x < -30F) {
					Delete(t.gameObject);
				}
			}
		}
	}

	public void NextMeter(int meter) {
		int score = meter + 10;
		bool made = false;
		// The player's best comes first, then a friend, then a global entry. The made flag allows
		// only one icon per score, but a matched entry's cursor still moves on, so that entry is
		// never shown later.
		if(User.user.bestScore == score) {
			if(SocialUtility.authenticated) {
				Make(score, Social.localUser.image, "Your Best", Color.red, SocialUtility.playerRank);
			} else {
				Make(score, null, "Your Best", Color.red, 0);
			}
			made = true;
		}
		if(SocialUtility.friendOk && friendIndex > -1) {
			RankUser friend = SocialUtility.friendRankUsers[friendIndex];
			if(friend.score.value == score) {
				if(!made && friend.score.userID != SocialUtility.playerId) {
					Make(score, friend.userProfile.image, friend.userProfile.userName, Color.blue, friend.score.rank);
					made = true;
				}
				friendIndex--;
			}
		}
		if(SocialUtility.globalOk && globalIndex > -1) {
			RankUser global = SocialUtility.globalRankUsers[globalIndex];
			if(global.score.value == score) {
				if(!made && global.score.userID != SocialUtility.playerId) {
					Make(score, global.userProfile.image, global.userProfile.userName, Color.black, global.score.rank);
					made = true;
				}
				globalIndex--;
			}
		}
	}
}
