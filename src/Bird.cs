/*
 * Enemy that spawns at x 20, y 7 and flies left at 13 units per second, handing itself to
 * Game.DeleteEnemy once past x -20.
 */
using UnityEngine;
 
public class Bird : MonoBehaviour, Enemy
{
	public void Init()
	{
		transform.position = new Vector3(20f, 7f, 0f);
	}

	private void Update()
	{
		if (Game.game.gaming)
		{
			transform.Translate(Vector3.left * Time.deltaTime * 13f);
			if (transform.position.x < -20f)
			{
				Game.game.DeleteEnemy(gameObject);
			}
		}
		else
		{
			// After game over it keeps drifting left at 3 units per second, stops at x -20 and is
			// not deleted; Game.Clear reclaims it on the next run.
			if (transform.position.x > -20)
			{
				transform.Translate(Vector3.left * Time.deltaTime * 3f);
			}
		}
	}
}
