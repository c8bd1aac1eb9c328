// Stand-in for TextMesh Pro's UI text: it holds its text and colour; nothing is drawn.
using UnityEngine;

namespace TMPro
{
	public class TextMeshProUGUI : Behaviour
	{
		public string text { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
