/*
 * Sends commands, with or without a value, to the scene's StarMission, which it finds once by type
 * and caches, and returns its star results; completing every star goal only logs.
 */
using UnityEngine;

public class StarManager : Singleton<StarManager>
{

	public StarMission _nowMission;

	[SerializeField]
	public StarMission nowMission {
		get {
			if (_nowMission == null) {
				_nowMission = GameObject.FindObjectOfType<StarMission> ();
	
				return _nowMission;
			} else {
				return _nowMission;
			}
		
		}
	}

	public bool[] getResult ()
	{
		// Throws if the scene has no StarMission, since nowMission is then null.
		return nowMission.getResult ();
	}

	void OnGUI ()
	{
		GUI.Label (new Rect (0, 0, 800, 600), this.nowMission.ToString ());
	}

	public bool inputCommand (string command)
	{
		if (this.nowMission.inputCommand (command)) {
			onComplete ();
			return true;
		}
		return false;
	}

	public bool inputCommand (string command, float value)
	{
		if (this.nowMission.inputCommand (command, value)) {
			onComplete ();
			return true;
		}
		return false;
	}

	void onComplete ()
	{
		Debug.Log ("Star Mission All Complete!!");

	}
}
