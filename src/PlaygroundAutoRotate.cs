using UnityEngine;

public class PlaygroundAutoRotate : MonoBehaviour {
	private Transform thisTransform;
	/// <summary>
	/// Editor property: speed
	/// </summary>
	public float rotationSpeed = 10.0f;
	
	/// <summary>
	/// Set references.
	/// </summary>
	private void Start () {
		thisTransform = transform;
	}
	
	/// <summary>
	/// Just rotates this GameObject.
	/// </summary>
	private void Update () {
		// This orbits the world origin about the world Y axis, turning 10 degrees per second at
		// the default speed.
		thisTransform.RotateAround(Vector3.zero, Vector3.up, rotationSpeed * Time.deltaTime);
	}
}
