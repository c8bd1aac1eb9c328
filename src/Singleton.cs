using UnityEngine;

/// <summary>
/// A manager made on the first read of Instance, on an object named after it, and kept across
/// scene loads.
/// </summary>
public class Singleton<T> : BaseBehavior where T : MonoBehaviour
{
	protected static T instance;

	public static T Instance
	{
		get {
			if (instance == null) {
				var go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}
}
