using UnityEngine;
using ParticlePlayground;

namespace UnityEngine
{
	/// <summary>
	/// Wrapper for GUI that lets the user load new snapshots.
	/// </summary>
	public class PlaygroundCycleSnapshots : MonoBehaviour {
	
		private PlaygroundParticlesC particles;
		private PlaygroundScenes sceneScript;
	
		/// <summary>
		/// Set references.
		/// </summary>
		private void Start() {
			particles = GetComponent<PlaygroundParticlesC>();
			sceneScript = FindObjectOfType(typeof(PlaygroundScenes)) as PlaygroundScenes;
		}
	
		/// <summary>
		/// Render a button on screen.
		/// </summary>
		private void OnGUI(){
			// Load next
			if(GUI.Button(new Rect(Screen.width - 160, 10, 150, 32), particles.snapshots[particles.loadFrom%particles.snapshots.Count].name)){
				// loadFrom is increased before Load, so a click moves on to the next snapshot. The
				// value itself is never wrapped here.
				particles.Load(++particles.loadFrom);
				// Update scene label
				if(sceneScript != null)
					sceneScript.UpdateParticlesLabel();
			}
		}
	
	}

}
