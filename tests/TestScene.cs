using System.Reflection;
using Org.Landator.DraveDor;
using UnityEngine;

/// <summary>
/// What the scenes of the tests share: inspector wiring and the kept Manager object.
/// </summary>
static class TestScene
{
	/// <summary>
	/// Sets a field as the inspector would, private or inherited.
	/// </summary>
	public static void wire(object target, string field, object value)
	{
		for (System.Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				f.SetValue(target, value);
				return;
			}
		}
		throw new System.MissingFieldException(target.GetType().Name, field);
	}

	/// <summary>
	/// A fresh start of the program: a clean world and the Manager object with Res on this level
	/// table, its sounds, SoundManager, ResultManager and GSceneManager.
	/// </summary>
	public static Res manager(string levels)
	{
		EngineHost.reset();
		typeof(Res).GetField("isInited", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		var manager = new GameObject("Manager");
		manager.SetActive(false);
		var res = manager.AddComponent<Res>();
		wire(res, "managerThisObj", manager);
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
