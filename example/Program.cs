// The start program: the host's part that Unity plays for the game's scripts, on the engine
// stand-in. It loads the first scene, builds each scene the game loads (Scenes), and reads one
// command a line from standard input, stepping the frame loop; `help` lists the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	const string help = "Commands: press <button> [n], click <object> [n], tap <object> [n], swing, tilt <x> <y>, wait <seconds>, show, quit";

	public static void Main(string[] args)
	{
		start();
		string line;
		while ((line = Console.ReadLine()) != null && command(line))
		{
		}
	}

	public static void start()
	{
		EngineHost.reset();
		EngineHost.sceneBuilder = Scenes.build;
		EngineHost.loadScene(Scenes.first);
		EngineHost.step();
		Console.WriteLine(help);
		Console.WriteLine("Scene: " + EngineHost.sceneName);
	}

	/// <summary>
	/// Runs one typed command; false once the player quits.
	/// </summary>
	public static bool command(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string scene = EngineHost.sceneName;
		try
		{
			switch (words[0])
			{
			case "quit":
				return false;
			case "help":
				Console.WriteLine(help);
				break;
			case "show":
				show();
				break;
			case "press":
				GameObject go = find(words);
				if (go != null && go.GetComponent<Button>() == null)
					Console.WriteLine(go.name + " is not a button");
				else if (go != null)
				{
					go.GetComponent<Button>().onClick.Invoke();
					EngineHost.step();
				}
				break;
			case "click":
				pointer<IPointerClickHandler>(words, (h, e) => h.OnPointerClick(e));
				break;
			case "tap":
				pointer<IPointerDownHandler>(words, (h, e) => h.OnPointerDown(e));
				break;
			case "swing":
				Input.gyro.userAcceleration = new Vector3(0, 0, 1);
				EngineHost.step();
				Input.gyro.userAcceleration = Vector3.zero;
				break;
			case "tilt":
				Input.acceleration = new Vector3(number(words, 1), number(words, 2), 0);
				break;
			case "wait":
				EngineHost.run(number(words, 1));
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0] + " (try help)");
				return true;
			}
		}
		catch (FormatException)
		{
			Console.WriteLine(help);
		}
		catch (Exception e)
		{
			Console.WriteLine("Error: " + e);
		}
		if (EngineHost.sceneName != scene)
		{
			EngineHost.step();
			Console.WriteLine("Scene: " + EngineHost.sceneName);
		}
		return true;
	}

	static float number(string[] words, int at)
	{
		if (at >= words.Length)
			throw new FormatException();
		return float.Parse(words[at], CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The object bears that name, or is a clone of the object that does.
	/// </summary>
	public static bool named(GameObject go, string name)
	{
		return go.name == name || go.name == name + "(Clone)";
	}

	/// <summary>
	/// The n-th active object of that name (the first when no n is given), as show numbers them.
	/// </summary>
	static GameObject find(string[] words)
	{
		if (words.Length < 2)
			throw new FormatException();
		int n = words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 1;
		foreach (GameObject go in EngineHost.sceneObjects())
			if (named(go, words[1]) && --n == 0)
				return go;
		Console.WriteLine("Nothing here is named " + string.Join(" ", words, 1, words.Length - 1));
		return null;
	}

	/// <summary>
	/// A pointer on the object: its handlers get the event at the object's place.
	/// </summary>
	static void pointer<T>(string[] words, Action<T, PointerEventData> call) where T : class
	{
		GameObject go = find(words);
		if (go == null)
			return;
		var eventData = new PointerEventData { worldPosition = go.transform.position };
		EngineHost.send<T>(go, h => call(h, eventData));
		EngineHost.step();
	}

	static string at(Vector3 p)
	{
		return string.Format(CultureInfo.InvariantCulture, "at ({0:0.0}, {1:0.0})", p.x, p.y);
	}

	/// <summary>
	/// A text on one line, its line breaks shown as " | ".
	/// </summary>
	static string quoted(string text)
	{
		return "\"" + text.TrimEnd('\n').Replace("\n", " | ") + "\"";
	}

	/// <summary>
	/// What a plain renderer would draw: each active object that shows something, numbered when
	/// its name repeats, then the GUI labels.
	/// </summary>
	static void show()
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Scene: {0}, time {1:0.00} s", EngineHost.sceneName, Time.time));
		var seen = new Dictionary<string, int>();
		foreach (GameObject go in EngineHost.sceneObjects())
		{
			string name = go.name.Replace("(Clone)", "");
			seen[name] = seen.TryGetValue(name, out int count) ? count + 1 : 1;
			var parts = new List<string>();
			if (go.GetComponent<Camera>() != null)
				parts.Add("camera " + at(go.transform.position));
			if (go.GetComponent<Fish>() != null)
				parts.Add("fish " + at(go.transform.position) + ", HP " + go.GetComponent<Fish>()._HP);
			if (go.GetComponent<Button>() != null)
				parts.Add("button");
			if (go.GetComponent<UIClickEventListener>() != null)
				parts.Add("click");
			if (go.GetComponent<UIDownEventListener>() != null)
				parts.Add("tap");
			Image image = go.GetComponent<Image>();
			if (image != null)
				parts.Add(image.sprite == null ? "image" : "image " + image.sprite.name);
			Slider slider = go.GetComponent<Slider>();
			if (slider != null)
				parts.Add(string.Format(CultureInfo.InvariantCulture, "bar {0:0.00}", slider.value));
			Text text = go.GetComponent<Text>();
			if (text != null)
				parts.Add(quoted(text.text));
			if (parts.Count > 0)
				Console.WriteLine("  " + name + (seen[name] > 1 ? " " + seen[name] : "") + ": " + string.Join(", ", parts));
		}
		foreach (string label in EngineHost.guiLabels)
			Console.WriteLine("  label: " + quoted(label));
	}
}
