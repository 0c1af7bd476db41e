// Stand-in for the game engine's UI and event-system parts: they hold their values and draw nothing.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
		/// <summary>The alpha that the last cross-fade aims at.</summary>
		public float alpha = 1;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
