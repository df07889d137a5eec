/*
 * Fast enemy at 20 units per second, spawned at x 20 at a random height. After game over it goes
 * on left at half speed until x -20 and is not deleted.
 */
using UnityEngine;
 
public class Fireball : MonoBehaviour, Enemy
{
	public void Init()
	{
		// The int range excludes 10, so posY is 1 to 9.
		int posY = Random.Range(1, 10);
		transform.position = new Vector3(20f, -5.546f + posY, 0f);
	}

	private void Update()
	{
		if (Game.game.gaming)
		{
			transform.Translate(Vector3.left * Time.deltaTime * 20f);
			if (transform.position.x < -20f)
			{
				Game.game.DeleteEnemy(gameObject);
			}
		}
		else
		{
			if (transform.position.x > -20)
			{
				transform.Translate(Vector3.left * Time.deltaTime * 10f);
			}
		}
	}
}
