using UnityEngine;
 
public class Ground : MonoBehaviour
{
	public static Ground ground;
	private Renderer rend;

	private void Awake()
	{
		ground = this;
		rend = GetComponent<Renderer>();
	}
	
	public void Scroll()
	{
		// The offset wraps within 0 to 1. Scroll speed stays fixed at every level.
		rend.material.mainTextureOffset = new Vector2(Time.time * 0.2f % 1, 0f);
	}
}
