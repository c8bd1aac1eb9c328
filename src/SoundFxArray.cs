using UnityEngine;

/// <summary>
/// Holds Soundfx
/// </summary>
public class SoundFxArray : MonoBehaviour {
		
	/// <summary>
	/// Clips are assigned in the Inspector. This class only stores them.
	/// </summary>
	public AudioClip[] sounds;
}
