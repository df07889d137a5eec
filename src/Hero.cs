/*
 * Player character. Init swaps in the model for the chosen hero, RunStart moves it to the start,
 * Tap makes it jump, and collisions handle landing, coin pickup and game over. The jumping field
 * is 0 on the ground, 1 while rising and 2 while falling, and it picks the animation.
 */
using UnityEngine;
using DG.Tweening;
using System.Text;
 
public class Hero : MonoBehaviour
{
	public static Hero hero;
	private Rigidbody2D rigid;
	public Animator animator;
	private int jumping;

	private void Awake()
	{
		hero = this;
		rigid = GetComponent<Rigidbody2D>();
	}

	public void Init()
	{
		if (animator != null)
		{
			// Removes the previous model, so repeated Init calls leave one character child.
			Destroy(animator.gameObject);
		}

		GameObject prefab = Assets.assets.heroPrefabs[User.user.hero];
		GameObject character = Instantiate(prefab);
		character.transform.SetParent(transform);
		character.transform.localPosition = Vector3.zero;
		animator = character.GetComponent<Animator>();
	}

	public void RunStart()
	{
		jumping = 0;
		transform.position = new Vector3(-8f, -4.7f, 0f);
		animator.Play("Run");
	}

	public void Tap()
	{
		jumping = 1;
		// Clearing the velocity first gives every jump the same impulse, even in mid-air.
		rigid.velocity = Vector2.zero;
		rigid.AddForce(Vector2.up * 1000);
		animator.Play("JumpUp", -1, 0);
		SE.se.Play(Assets.assets.jumpSE);
	}
	
	private void Update()
	{
		if (!Game.game.gaming)
		{
			return;
		}

		// The switch to the falling animation happens once, when vertical speed turns negative.
		if (jumping == 1)
		{
			if (rigid.velocity.y < 0)
			{
				jumping = 2;
				animator.Play("JumpDown");
			}
		}
	}
	
	private void OnCollisionEnter2D(Collision2D coll)
	{
		if (!Game.game.gaming)
		{
			return;
		}

		// Ground contact counts as a landing only after a jump, so running along the ground plays
		// no landing sound.
		if (jumping != 0 && coll.gameObject.tag == "Ground")
		{
			jumping = 0;
			animator.Play("Run");
			SE.se.Play(Assets.assets.landSE, 0.5f);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (!Game.game.gaming)
		{
			return;
		}

		if (other.tag == "Enemy")
		{
			animator.Play("Damage");
			rigid.velocity = Vector2.zero;
			rigid.AddForce(Vector2.up * 1000);
			SE.se.Play(Assets.assets.damageSE);
			Game.game.GameOver();
		}
		else if (other.tag == "Coin")
		{
			// Disabling the collider stops repeat pickups while the coin rises 2.5 units over 0.3
			// seconds before it returns to the pool.
			other.enabled = false;
			other.transform.DOLocalMoveY(other.transform.position.y + 2.5f, 0.3f).OnComplete(() =>
			{
				Game.game.DeleteEnemy(other.gameObject);
			});
			User.user.coin++;
			UI.ui.coinText.text = new StringBuilder().Append(User.user.coin.ToString()).Append("c").ToString();
			SE.se.Play(Assets.assets.coinSE);
		}
	}
}
