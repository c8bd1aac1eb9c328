// Stand-in for the Fabric audio plug-in's event manager: it plays nothing, prints each event posted
// and keeps what was posted, what plays and which switch is set.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric
{
	public enum EventAction { PlaySound, StopSound, SetSwitch, ResetSwitch }

	public class EventManager : MonoBehaviour
	{
		static EventManager instance;

		public static EventManager Instance
		{
			get {
				if (instance == null) {
					var go = new GameObject("Fabric");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<EventManager>();
				}
				return instance;
			}
		}

		public List<string> Posted { get; } = new List<string>();
		public HashSet<string> Playing { get; } = new HashSet<string>();
		public Dictionary<string, object> Switches { get; } = new Dictionary<string, object>();

		public bool PostEvent(string eventName, EventAction eventAction, object parameter, GameObject parentGameObject = null)
		{
			string posted = eventName + " " + eventAction + (parameter == null ? "" : " " + parameter);
			Posted.Add(posted);
			Host.Log("Fabric: " + posted);
			if (eventAction == EventAction.PlaySound)
				Playing.Add(eventName);
			else if (eventAction == EventAction.StopSound)
				Playing.Remove(eventName);
			else if (eventAction == EventAction.SetSwitch)
				Switches[eventName] = parameter;
			else
				Switches.Remove(eventName);
			return true;
		}
	}
}
