/*
 * Holds the saved player state; SaveLoad serializes it whole and it is shared as User.user.
 * CheckCompatibility replaces a null or wrong-sized heroes or achievements array with defaults,
 * which leaves only the first hero owned.
 */
using System;

[Serializable]
public class User {
	public static User user;

	public int coin = 0;
	public int bestScore = 0;
	public int totalMeter = 0;
	public int hero = 0;
	public bool bgm = true;
	public bool se = true;
	public bool offerRate = true;

	public bool[] heroes = new bool[]{true, false, false};
	public bool[] achievements = new bool[10];

	public void CheckCompatibility() {
		if(heroes == null) {
			heroes = new bool[3];
			heroes[0] = true;
		} else if(heroes.Length != 3) {
			heroes = new bool[3];
			heroes[0] = true;
		}
		if(achievements == null) {
			achievements = new bool[10];
		} else if(achievements.Length != 10) {
			achievements = new bool[10];
		}
	}
}
