using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test tears the last game down, then starts the example's scene as the program does and
/// drives it with the example's commands.
/// </summary>
public abstract class SceneTest
{
	/// <summary>
	/// Quit tears the last game down, timeScale is reset because a test may freeze it, and
	/// AllTimeScore is set before the scene starts so the scene reads the given value.
	/// </summary>
	protected static void Start(string scene, bool gamepad = false, int allTimeScore = 0)
	{
		Application.Quit();
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("AllTimeScore", allTimeScore);
		Commands.Start(scene, gamepad);
	}

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines)
			Commands.Run(line);
	}

	protected static T Get<T>(string path) { return Commands.Find(path).GetComponent<T>(); }

	protected static bool Active(string path) { return Commands.Find(path).activeInHierarchy; }

	protected static bool Exists(string path) { return GameObject.Find(path) != null; }

	protected static List<string> Posted { get { return Fabric.EventManager.Instance.Posted; } }

	protected static int CountPosted(string posted) { return Posted.Count(p => p == posted); }

	protected static HashSet<string> EnabledMaps { get { return Rewired.ReInput.players.GetPlayer(0).controllers.maps.EnabledCategories; } }

	protected static List<GameObject> ActiveCopies(string pool)
	{
		// Only active copies named "(Clone)" count, so the pool's other children are left out.
		return Commands.Find(pool).transform.Cast<Transform>().Select(t => t.gameObject).Where(o => o.activeSelf && o.name.EndsWith("(Clone)")).ToList();
	}
}
