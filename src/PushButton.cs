/*
 * Gives press feedback: plays the button sound and punches the scale. Unless streamable is set,
 * the button stays disabled until both tweens finish, about 0.8 seconds, so rapid presses are
 * ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PushButton : MonoBehaviour
{
	public bool streamable;
	private Button button;

	private void Awake()
	{
		button = GetComponent<Button>();
	}
	
	public void Push()
	{
		// Presses during that lockout do nothing.
		if (!button.enabled)
		{
			return;
		}

		if (!streamable)
		{
			button.enabled = false;
		}

		SE.se.Play(Assets.assets.buttonSE);
		transform.DOPunchScale(Vector3.one * 0.2f, 0.5f, 8, 1).OnComplete(() =>
		{
			transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
			{
				button.enabled = true;
			});
		});
	}
}
