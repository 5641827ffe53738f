/*
 * Level manager singleton exposing a Load entry point that takes a file name.
 */
using UnityEngine;

public class LevelManager : Singleton<LevelManager>
{

	public void Load(string fileName)
	{

	}
}
