using UnityEngine;
using ParticlePlayground;

/// <summary>
/// Contains a single effect that can be clicked on.
/// </summary>
[System.Serializable]
public class PlaygroundFxCycleItem {
	/// <summary>
	/// This holds plain data with no behaviour. Both flags start off.
	/// </summary>
	public PlaygroundParticlesC particles;
	public Color colorProfile;
	public bool moveInOut = false;
	public bool unfolded = false;
}
