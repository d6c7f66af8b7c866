// Stand-in for the Unity engine: the uGUI pieces (UnityEngine.UI, UnityEngine.EventSystems) and the namespaces that are only imported.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		Image assigned;
		public Image image { get { return assigned != null ? assigned : GetComponent<Image>(); } set { assigned = value; } }
	}

	public class Slider : Behaviour
	{
		float current;
		/// <summary>
		/// Clamps to a fixed 0 to 1, unlike Unity, whose Slider clamps to minValue and maxValue.
		/// </summary>
		public float value { get { return current; } set { current = Mathf.Clamp(value, 0f, 1f); } }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { }
}
