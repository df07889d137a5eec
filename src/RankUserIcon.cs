/*
 * Holds the avatar image, name label and rank label that RankPool.Make fills in.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankUserIcon : MonoBehaviour {
	public Image image;
	public Text text;
	public Text rankText;
}
