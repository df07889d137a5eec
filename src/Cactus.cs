/*
 * Ground enemy spawned at x 20 that moves left at 10 units per second during a run, freezes when
 * the run ends, and returns to Game past x -20.
 */
using UnityEngine;
 
public class Cactus : MonoBehaviour, Enemy
{
	public void Init()
	{
		transform.position = new Vector3(20f, -5.7f, 0);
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
