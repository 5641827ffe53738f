/*
 * Sends game commands to the scene's Mission, which it finds once by type and caches, and tells
 * GameManager when Mission reports completion; it also draws the goal list each GUI pass.
 */
using UnityEngine;

public class MissionManager : Singleton<MissionManager>
{
	public Mission _nowMission;

	[SerializeField]
	public Mission nowMission {
		get {
			if (_nowMission == null) {
				_nowMission = GameObject.FindObjectOfType<Mission> ();
	
				return _nowMission;
			} else {
				return _nowMission;
			}
		
		}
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

	void onComplete ()
	{
		Debug.Log ("Mission All Complete!!");
		GameManager.Instance.onMissionComplete ();
	}
}
