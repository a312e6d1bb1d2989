// The start: builds the scene, runs frames, and takes typed commands as the player's taps and keys.
// Commands come on standard input, or from the file named as the first argument.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		PlayerPrefs.FilePath = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt";
		var player = new Player(Scene.Build());
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line = input.ReadLine(); line != null && !Application.quitRequested; line = input.ReadLine())
		{
			if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try
			{
				if (!player.Run(line.Trim())) break;
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("bad argument: " + line);
			}
		}
		// Unity writes PlayerPrefs when the application quits.
		PlayerPrefs.Save();
		return 0;
	}
}

/// <summary>Carries out the player's commands on a scene.</summary>
public class Player
{
	readonly Scene scene;

	/// <summary>Runs the scene's first frame, as Unity does before anything is seen.</summary>
	public Player(Scene scene)
	{
		this.scene = scene;
		Engine.Frame();
	}

	/// <summary>Runs one command line; false for quit.</summary>
	public bool Run(string line)
	{
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string argument = space < 0 ? "" : line.Substring(space + 1);
		switch (command)
		{
		case "press": Press(argument); break;
		case "tap": Tap(argument); break;
		case "key":
			Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), argument));
			break;
		case "wait":
			Wait(float.Parse(argument, CultureInfo.InvariantCulture));
			return true;
		case "type":
			InputField field = UIManager.Instance.promoteCodeInputField;
			if (field.gameObject.activeInHierarchy) field.text = argument;
			else Console.WriteLine("the code field is not shown");
			break;
		case "toggle":
			Toggle[] toggles = UnityEngine.Object.FindObjectsOfType<Toggle>();
			if (toggles.Length > 0) toggles[0].isOn = !toggles[0].isOn;
			else Console.WriteLine("no toggle is shown");
			break;
		case "console": CommandHandlers.Execute(argument); break;
		case "show":
			Console.Write(Show());
			return true;
		case "quit": return false;
		default:
			Console.WriteLine("unknown command: " + command);
			return true;
		}
		Engine.Frame();
		return true;
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Application.quitRequested; i++) Engine.Frame();
	}

	/// <summary>Clicks the shown scene button bound to this ButtonManager method.</summary>
	public void Press(string method)
	{
		foreach (var binding in scene.Bindings)
			if (binding.Key.gameObject.activeInHierarchy && Array.IndexOf(binding.Value, method) >= 0)
			{
				Click(binding.Key);
				return;
			}
		Console.WriteLine("no shown button calls " + method);
	}

	/// <summary>Clicks a shown button by its name, or PARENT/NAME.</summary>
	public void Tap(string path)
	{
		string[] parts = path.Split('/');
		string name = parts[parts.Length - 1];
		string parent = parts.Length > 1 ? parts[parts.Length - 2] : null;
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
			if (button.name == name && (parent == null || button.transform.parent?.name == parent))
			{
				Click(button);
				return;
			}
		Console.WriteLine("no shown button " + path);
	}

	static void Click(Button button)
	{
		if (button.interactable) button.onClick.Invoke();
		else Console.WriteLine(button.name + " is not interactable");
	}

	/// <summary>The active objects, indented, with their texts, sprites and button states; off-screen parts folded.</summary>
	public string Show()
	{
		var text = new StringBuilder();
		foreach (Transform child in scene.Root.transform) Show(child.gameObject, 0, text);
		return text.ToString();
	}

	static void Show(GameObject go, int depth, StringBuilder text)
	{
		if (!go.activeSelf) return;
		text.Append(new string(' ', depth * 2)).Append(go.name);
		Vector2 at = ((RectTransform)go.transform).anchoredPosition;
		if (at.x != 0 || at.y != 0) text.Append(" at (" + Math.Round(at.x) + ", " + Math.Round(at.y) + ")");
		if (Math.Abs(at.x) >= 5000)
		{
			text.AppendLine(" (off screen)");
			return;
		}
		if (go.GetComponent<Text>() is Text label) text.Append(" \"" + label.text.Replace("\n", "\\n") + "\"");
		if (go.GetComponent<Image>() is Image image && image.sprite != null) text.Append(" [" + image.sprite.name + "]");
		if (go.GetComponent<Button>() is Button button && !button.interactable) text.Append(" (not interactable)");
		if (go.GetComponent<Toggle>() is Toggle toggle) text.Append(toggle.isOn ? " [on]" : " [off]");
		if (go.GetComponent<InputField>() is InputField field) text.Append(" input \"" + field.text + "\"");
		text.AppendLine();
		foreach (Transform child in go.transform) Show(child.gameObject, depth + 1, text);
	}
}
