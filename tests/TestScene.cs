using System.Reflection;
using Org.Landator.DraveDor;
using UnityEngine;

/// <summary>
/// What the scenes of the tests share: the kept Manager object; inspector wiring is the start
/// program's Scenes.wire.
/// </summary>
static class TestScene
{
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
