/*
 * Fires the jump as soon as the pointer goes down, not on release, through UI.JumpButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;
 
public class JumpButton : MonoBehaviour, IPointerDownHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		UI.ui.JumpButton();
	}
}
