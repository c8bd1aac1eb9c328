// Stand-in for the Rewired input plug-in: one player, no devices and no binding table, so every
// action answers. Its device side (Press, Hold, Release, joystickCount) is the host's input.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public static class ReInput
	{
		public static PlayerHelper players { get; } = new PlayerHelper();

		public class PlayerHelper
		{
			readonly Player player = new Player();

			public Player GetPlayer(int playerId) { return player; }
		}
	}

	public class Player
	{
		readonly Dictionary<string, int> downFrame = new Dictionary<string, int>();
		readonly Dictionary<string, float> heldSince = new Dictionary<string, float>();

		public ControllerHelper controllers { get; } = new ControllerHelper();

		public bool GetButtonDown(string actionName) { return downFrame.TryGetValue(actionName, out int frame) && frame == Time.frameCount; }

		public double GetButtonTimePressed(string actionName) { return heldSince.TryGetValue(actionName, out float since) ? Time.unscaledTime - since : 0.0; }

		public void StopVibration() { Host.Log("Rewired: vibration stopped"); }

		/// <summary>Device side: the action goes down in the next frame.</summary>
		public void Press(string actionName) { downFrame[actionName] = Time.frameCount + 1; }

		/// <summary>Device side: the action goes down in the next frame and stays down.</summary>
		public void Hold(string actionName)
		{
			Press(actionName);
			heldSince[actionName] = Time.unscaledTime;
		}

		public void Release(string actionName) { heldSince.Remove(actionName); }

		public class ControllerHelper
		{
			/// <summary>Device side: how many joysticks are connected.</summary>
			public int joystickCount { get; set; }
			public MapHelper maps { get; } = new MapHelper();
		}

		public class MapHelper
		{
			public HashSet<string> EnabledCategories { get; } = new HashSet<string>();

			public void SetAllMapsEnabled(bool state)
			{
				if (!state)
					EnabledCategories.Clear();
			}

			public void SetMapsEnabled(bool state, string categoryName)
			{
				if (state)
					EnabledCategories.Add(categoryName);
				else
					EnabledCategories.Remove(categoryName);
				Host.Log("Rewired: maps enabled: " + string.Join(", ", EnabledCategories));
			}
		}
	}
}
