// Stand-in for the Particle Playground plug-in: a particle system holds named snapshots and loads
// them; nothing is simulated or drawn. PlaygroundScenes keeps the demo's label.
using System.Collections.Generic;
using UnityEngine;

namespace ParticlePlayground
{
	public class PlaygroundSave
	{
		public string name;
	}

	public class PlaygroundParticlesC : MonoBehaviour
	{
		public List<PlaygroundSave> snapshots = new List<PlaygroundSave>();
		public int loadFrom;
		public string loadedSnapshot;

		public void Load(int loadPointer)
		{
			loadedSnapshot = snapshots[loadPointer % snapshots.Count].name;
		}
	}

	public class PlaygroundScenes : MonoBehaviour
	{
		public GUIText Label;

		public void UpdateParticlesLabel()
		{
			var particles = (PlaygroundParticlesC)FindObjectOfType(typeof(PlaygroundParticlesC));
			Label.text = particles.loadedSnapshot;
		}
	}
}
