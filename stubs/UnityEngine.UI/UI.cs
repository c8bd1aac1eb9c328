// Stand-in for Unity's UI: Image and Button hold their state; nothing is drawn, and a click is the
// host's call of onClick.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;

		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick { get; } = new UnityEvent();
	}
}
