// Stand-in for the rest of UnityEngine that the game calls: time, screen, application, immediate
// GUI, the components that only hold state (renderers, colliders, animator, canvas group, ...),
// PlayerPrefs and the attributes. Nothing is drawn, played or simulated.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Application
	{
		public static void Quit() { Host.Quit(); }
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		/// <summary>True in the frame in which a person clicks the button with this label.</summary>
		public static bool Button(Rect position, string text)
		{
			if (text != Host.guiClick)
				return false;
			Host.guiClick = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		const string FilePath = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get {
				return values ??= File.Exists(FilePath)
					? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public override string ToString() { return color.ToString(); }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
		public Material material { get; set; } = new Material();
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
	}

	public class SpriteRenderer : Behaviour { }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }

	public class Rigidbody2D : Component
	{
		/// <summary>The sum of the forces applied.</summary>
		public Vector3 totalForce { get; private set; }

		public void AddForce(Vector3 force) { totalForce += force; }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	public class RuntimeAnimatorController : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Texture2D : Object
	{
		public static Texture2D whiteTexture { get; } = new Texture2D();
	}

	public class WaitForEndOfFrame { }
	public class HideInInspector : System.Attribute { }

	public class Header : System.Attribute
	{
		public Header(string header) { }
	}
}
