using UnityEngine;
 
public class Hedgehog : MonoBehaviour, Enemy
{
	public void Init()
	{
		// posY runs 0 to 9. After game over a hedgehog stops where it is.
		int posY = Random.Range(0, 10);
		transform.position = new Vector3(20f, -5.546f + posY, 0f);
	}

	private void Update()
	{
		if (Game.game.gaming)
		{
			transform.Translate(Vector3.left * Time.deltaTime * 15f);
			if (transform.position.x < -20f)
			{
				Game.game.DeleteEnemy(gameObject);
			}
		}
	}
}
