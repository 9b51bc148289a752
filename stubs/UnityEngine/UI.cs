// Stands in for the Unity engine's UI: Text, Image, ScrollRect and Scrollbar. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 velocity;
		public float horizontalNormalizedPosition;
		public RectTransform content;
	}

	public class Scrollbar : Behaviour
	{
		float valueAmount;
		public float value { get { return valueAmount; } set { valueAmount = Mathf.Clamp01(value); } }
	}
}
