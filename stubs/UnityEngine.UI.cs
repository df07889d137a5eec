// Stand-in for Unity's UI (UnityEngine.UI, CanvasGroup, Canvas) and its event system
// (UnityEngine.EventSystems): state only; player/ shows it and presses the buttons.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine
{
	public class CanvasGroup : Component
	{
		public float alpha = 1F;
		public bool blocksRaycasts = true;
	}

	public class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
