using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scenes of the tests share: the start program with typed commands, the kept Manager
/// object; inspector wiring is the start program's Scenes.wire.
/// </summary>
static class TestScene
{
	public static readonly string[] level1 = { "press BtnStart", "press BtnSelect", "click LevelItem", "press BtnStart" };

	/// <summary>
	/// A first start of the program, with nothing saved, then these typed commands.
	/// </summary>
	public static void play(params string[] commands)
	{
		EngineHost.playerPrefsPath = Path.Combine(Path.GetTempPath(), "fishing-tests.playerprefs");
		File.Delete(EngineHost.playerPrefsPath);
		restart(commands);
	}

	/// <summary>
	/// The program started again on what was saved, the phone held still, then these commands.
	/// </summary>
	public static void restart(params string[] commands)
	{
		resetRes();
		Input.acceleration = Vector3.zero;
		Program.start();
		foreach (string line in commands)
			Program.command(line);
	}

	/// <summary>
	/// The active objects of that name or clones of it, as the typed commands find them.
	/// </summary>
	public static List<GameObject> all(string name)
	{
		return EngineHost.sceneObjects().FindAll(go => Program.named(go, name));
	}

	public static GameObject find(string name)
	{
		return all(name)[0];
	}

	public static string text(string name)
	{
		return find(name).GetComponent<Text>().text;
	}

	public static string[] starsShown()
	{
		return EngineHost.sceneObjects().Where(go => go.name.StartsWith("Star")).Select(go => go.name).ToArray();
	}

	/// <summary>
	/// Fish that swim into the box are recycled; with the box set back out of their depth, the fish
	/// counts are the borners' and the catches' alone.
	/// </summary>
	public static void boxAside()
	{
		find("Box").transform.localPosition = new Vector3(5, -4, 100);
	}

	/// <summary>
	/// Puts the fish under the rod's sensor and swings; a catch takes 1.2 s of tweens.
	/// </summary>
	public static void swingAt(params GameObject[] fish)
	{
		Vector3 camera = Camera.main.transform.position;
		foreach (GameObject go in fish)
			go.transform.position = new Vector3(camera.x, camera.y, go.transform.position.z);
		Program.command("swing");
	}

	/// <summary>
	/// Res's once-a-process setup runs again, as in a new process.
	/// </summary>
	public static void resetRes()
	{
		typeof(Res).GetField("isInited", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
	}

	/// <summary>
	/// A fresh start of the program: a clean world and the Manager object with Res on this level
	/// table, its sounds, SoundManager, ResultManager and GSceneManager.
	/// </summary>
	public static Res manager(string levels)
	{
		EngineHost.reset();
		resetRes();
		var manager = new GameObject("Manager");
		manager.SetActive(false);
		var res = manager.AddComponent<Res>();
		Scenes.wire(res, "managerThisObj", manager);
		res.txtAsset = new TextAsset(levels);
		res.bgm = new[] { new AudioClip("bgm") };
		res.se = manager.AddComponent<ResSe>();
		manager.AddComponent<SoundManager>();
		manager.AddComponent<ResultManager>();
		manager.AddComponent<GSceneManager>();
		manager.SetActive(true);
		return res;
	}
}
