// A stand-in for the Unity engine: its UI, event system and scene manager, as far as the scripts in src/ call them.
// Nothing is drawn, and no event system finds what a pointer is over: the host sends the pointer events and says which fingers are over UI.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>The screen point less the rect's position, as on an overlay canvas.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public Vector2 position;
		public Camera pressEventCamera;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		readonly HashSet<int> overUI = new HashSet<int>();

		public bool IsPointerOverGameObject(int pointerId) => overUI.Contains(pointerId);

		/// <summary>Host call: whether that finger is over a UI element.</summary>
		public void SetPointerOverUI(int pointerId, bool over)
		{
			if (over) overUI.Add(pointerId);
			else overUI.Remove(pointerId);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene of that name, as registered with Engine.AddScene, at the frame's end.</summary>
		public static void LoadScene(string sceneName) => Engine.pending = Engine.SceneIndex(sceneName);
	}
}
