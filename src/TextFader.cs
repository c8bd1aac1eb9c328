using UnityEngine;

public class TextFader : MonoBehaviour {
	GUIText gText;
	Color startColor;
	Color fadedColor;
	
	// Use this for initialization
	void Start () {
		this.gText = this.GetComponent<GUIText>();
		this.startColor = this.gText.material.color;
		this.fadedColor = new Color(startColor.r, startColor.g, startColor.b, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha swings between the start alpha and 0.5. Doubling the time makes each fade take
		// half a second.
		this.gText.material.color = Color.Lerp(this.startColor, this.fadedColor, Mathf.PingPong(Time.time * 2, 1));
	}
}
