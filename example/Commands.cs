// A person's input to the host, one command a line (shared/example.md lists them). Each command
// runs one frame of 1/60 s after it acts.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Commands.Run runs every command, and Start loads the first scene.
/// </summary>
public static class Commands
{
	/// <summary>
	/// About 0.0167 s. The wait command divides its seconds by this to count frames.
	/// </summary>
	public const float FrameTime = 1f / 60f;

	static Player Input
	{
		// Player 0 is looked up on each use. The device changes made here therefore reach the same
		// ReInput player that InputManager reads.
		get { return ReInput.players.GetPlayer(0); }
	}

	/// <summary>Loads the first scene, with a joystick connected or not, and runs its first frame.</summary>
	public static void Start(string scene, bool gamepad)
	{
		// The builders are registered before LoadScene so that the scene name resolves. The
		// joystick count is set before loading, so the scene's first frame already sees a gamepad
		// or a keyboard.
		Scenes.Register();
		Input.controllers.joystickCount = gamepad ? 1 : 0;
		SceneManager.LoadScene(scene);
		Host.Frame(FrameTime);
	}

	public static void Run(string line)
	{
		// Runs of spaces collapse, so a blank or all-space line yields no words. It then returns
		// without running a frame.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0]) {
			case "gamepad":
			case "keyboard":
				// InputManager.IsUsingGamepad reads this count: 1 means gamepad and 0 means
				// keyboard.
				Input.controllers.joystickCount = words[0] == "gamepad" ? 1 : 0;
				break;
			case "press":
				Input.Press(arg);
				break;
			case "hold":
				Input.Hold(arg);
				break;
			case "release":
				Input.Release(arg);
				break;
			case "click":
				var button = Find(arg);
				// A hidden button is reported instead of clicked, and the frame still runs.
				if (button.activeInHierarchy)
					button.GetComponent<Button>().onClick.Invoke();
				else
					Console.WriteLine(arg + " is hidden and can't be clicked");
				break;
			case "gui":
				// Everything after the first space, trimmed, is the label, so labels with spaces
				// survive: "gui Load next" passes "Load next".
				Host.ClickGUI(line.Substring(line.IndexOf(' ') + 1).Trim());
				break;
			case "point":
				foreach (var handler in Find(arg).GetComponents<IPointerEnterHandler>())
					handler.OnPointerEnter(new PointerEventData());
				break;
			case "leave":
				foreach (var handler in Find(arg).GetComponents<IPointerExitHandler>())
					handler.OnPointerExit(new PointerEventData());
				break;
			case "select":
				EventSystem.current.SetSelectedGameObject(Find(arg));
				break;
			case "activate":
			case "deactivate":
				Find(arg).SetActive(words[0] == "activate");
				break;
			case "send":
				var target = Find(arg);
				// words[2] is the message name. The first MonoBehaviour on the target for which
				// Host.FindMessage finds a method supplies the parameter type for words[3].
				// Without a fourth word or a parameter, null is sent.
				var method = target.GetComponents<MonoBehaviour>().Select(b => Host.FindMessage(b.GetType(), words[2])).FirstOrDefault(m => m != null);
				var parameter = method?.GetParameters().FirstOrDefault();
				target.SendMessage(words[2], words.Length > 3 && parameter != null ? Value(words[3], parameter.ParameterType) : null);
				break;
			case "trigger":
				// arg is the event's type name in GameEvent's assembly. The first constructor's
				// parameters are filled from word 2 onward: "trigger PlayerPickedUpWeaponEvent
				// Green 10" gives WeaponType.Green and 10f.
				var constructor = typeof(GameEvent).Assembly.GetType(arg).GetConstructors()[0];
				var values = constructor.GetParameters().Select((p, i) => Value(words[i + 2], p.ParameterType)).ToArray();
				EventManager.Instance.TriggerEvent((GameEvent)constructor.Invoke(values));
				break;
			case "wait":
				// The loop stops at 1 because the frame after the switch is the last one. "wait
				// 0.5" rounds to 30 frames, so 29 run here and that one makes 30. "wait 0" still
				// runs one frame.
				for (int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime); frames > 1; frames--)
					Host.Frame(FrameTime);
				break;
			case "print":
				Print(Find(arg));
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				// An unknown command returns before the trailing frame, so time does not advance.
				return;
		}
		Host.Frame(FrameTime);
	}

	/// <summary>The example's own look-up: hidden objects too, active ones first.</summary>
	public static GameObject Find(string path)
	{
		// A missing path throws, and Program's loop prints the message and reads the next line.
		return Host.Find(path, true) ?? throw new ArgumentException("no object " + path);
	}

	/// <summary>A word as a value of the type a message or an event takes; a path gives an object or its component.</summary>
	static object Value(string word, Type type)
	{
		// The checks run in this order: GameObject, then any Component type looked up on the found
		// object, then enums by exact member name. Last comes Convert with the invariant culture,
		// so "0.5" reads the same in every locale.
		if (type == typeof(GameObject))
			return Find(word);
		if (typeof(Component).IsAssignableFrom(type))
			return Find(word).GetComponent(type);
		if (type.IsEnum)
			return Enum.Parse(type, word);
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	static void Print(GameObject go)
	{
		// The object's own state uses activeInHierarchy, so a hidden parent counts. Children get "
		// (hidden)" only when they themselves are inactive.
		Console.WriteLine("{0}: {1}; children: {2}", go.name, go.activeInHierarchy ? "active" : "hidden",
			string.Join(", ", go.transform.Cast<Transform>().Select(c => c.name + (c.gameObject.activeSelf ? "" : " (hidden)"))));
		foreach (var component in go.GetComponents<Component>()) {
			// These are public instance fields and unindexed properties, leaving out those
			// declared on UnityEngine.Object or Component themselves.
			var members = component.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)
				.Where(m => (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0)
					&& m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(Component));
			Console.WriteLine("  " + component.GetType().Name);
			foreach (var member in members)
				Console.WriteLine("    {0} = {1}", member.Name, Show(member is FieldInfo f ? f.GetValue(component) : ((PropertyInfo)member).GetValue(component)));
		}
	}

	static string Show(object value)
	{
		if (value is UnityEngine.Object o)
			return o == null ? "null" : o.ToString();
		// Strings are excluded so they don't print char by char. Other sequences recurse: a list
		// of lists prints as [[1, 2], [3]].
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
		return value?.ToString() ?? "null";
	}
}
