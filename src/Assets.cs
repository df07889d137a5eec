/*
 * Holds the sprites, sound clips and prefabs that the rest of the scene uses, reached through the
 * static field set in Awake.
 */
using UnityEngine;
 
public class Assets : MonoBehaviour
{
	public static Assets assets;
	public Sprite bgmOnButton;
	public Sprite bgmOffButton;
	public Sprite seOnButton;
	public Sprite seOffButton;
	public Sprite retryButton;
	public AudioClip buttonSE;
	public AudioClip jumpSE;
	public AudioClip landSE;
	public AudioClip damageSE;
	public AudioClip explodeSE;
	public AudioClip coinSE;
	public AudioClip gameBGM;
	public Sprite emptyIcon;
	public GameObject rankUser;
	/// <summary>
	/// Indexed by User.user.hero in Hero.Init, the same index used for Master.heroNames and
	/// Master.heroPrices.
	/// </summary>
	public GameObject[] heroPrefabs;

	private void Awake()
	{
		assets = this;
	}
}
