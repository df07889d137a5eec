/*
 * Coin placed at x 20 at a random height that moves left at 10 units per second during a run and
 * returns to Game past x -20.
 */
using UnityEngine;
 
public class Coin : MonoBehaviour, Enemy
{
	public void Init()
	{
		// With int arguments the upper bound is excluded, so posY is 1 to 11 and y runs from about
		// -4.5 to 5.5.
		int posY = Random.Range(1, 12);

		transform.position = new Vector3(20f, -5.546f + posY, 0f);
		// Undoes the disabled collider left by Hero's pickup, because pooled coins come back in
		// that state.
		transform.localScale = Vector3.one;
		GetComponent<Collider2D>().enabled = true;
	}

	private void Update()
	{
		if (!Game.game.gaming)
		{
			return;
		}

		transform.Translate(Vector3.left * Time.deltaTime * 10);

		if (transform.position.x < -20f)
		{
			Game.game.DeleteEnemy(gameObject);
		}
	}
}
