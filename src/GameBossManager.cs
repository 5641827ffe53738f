/*
 * A variant of GameManager's flow. Start readies the MissionList and switches to Playing, and
 * FixedUpdate advances realtimeSinceStartup only while Playing. It has energy and a
 * mission-complete scene change, but no countdown, money or stick lives.
 */
using Org.Landator.DraveDor;
using UnityEngine;

public class GameBossManager : Singleton<GameManager>
{
	public float realtimeSinceStartup;


	public enumStatus status = enumStatus.Ready;
	public UISlider engryBar;
	
	float numEngry = 100;
	float numEngryMax = 100;

	// Use this for initialization
	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		var missionList = FindObjectOfType<MissionList>();
		missionList.readyGame();
		status = enumStatus.Playing;
	}

	private void FixedUpdate()
	{
		if (status == enumStatus.Playing)
		{
			realtimeSinceStartup += Time.fixedDeltaTime;
		}
	}

	public void changeEngry(float val)
	{
		// Energy is not clamped, so the bar can receive values outside 0–1. For example, 100 + 20
		// gives 1.2.
		numEngry += val;
		engryBar.SetValue(numEngry / numEngryMax);
	}

	public void onMissionComplete()
	{
		
		GSceneManager.Instance.loadScene("GameResult");
	}
	
	public enum enumStatus
	{
		Ready,
		Playing,
		Pause,//会暂停
		Stop,//阻止玩家操作
		Ending, //正在结算
		End
	}
}
