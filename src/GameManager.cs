/*
 * Holds one level's running state: the countdown, money, energy, stick lives and boss UI. Start
 * readies the MissionList and switches to Playing, and FixedUpdate then runs the clock. Fish hits
 * drain energy through changeEngry. Emptying the energy costs a stick and refills the bar, and
 * running out of sticks or time ends the game. Both onGameOver and onMissionComplete load
 * "GameResult" and fill the "GameResult" Bundle, whose Time entry ResultManager.ToString reads for
 * the score.
 */
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : Singleton<GameManager>
{
	public float realtimeSinceStartup;
	[SerializeField]
	Text txtTime;
	[SerializeField]
	Animator aniTime;

	/// <summary>
	/// The starting countdown value in seconds.
	/// </summary>
	float timeMax = 999;
	public float timeNow = 999;

	int money = 0;

	[SerializeField]
	Text txtMoney;

	float numEngry = 100;
	float numEngryMax = 100;

	[SerializeField]
	Text txtStickCount;
	int numStick = 5;

	public enumStatus status = enumStatus.Ready;
	public UISlider engryBar;

	public UISlider bossHpBar;

	public GameObject bossWeapon;

	public int levelID;

	[SerializeField]
	public GameObject stickObj;
	[SerializeField]
	public GameObject bossTipObj;
	[SerializeField]
	public Animator animatorUI;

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

			// The clock only runs while Playing; once below zero onGameOver ends the Playing state.
			timeNow -= Time.fixedDeltaTime;
			// Shows whole seconds only, so 12.7 is displayed as 12.
			txtTime.text = Mathf.Floor(timeNow) + "";
			// onGameOver sets status to Ending, so this branch fires once.
			if (timeNow < 0)
			{
				onGameOver();
			}
		}
	}

	public void setTime(float val)
	{
		timeNow = val;
	}

	public void changeMoney(int val)
	{
		SoundManager.Instance.playSe(Res.Instance.se.seCoin, this.gameObject);
		money += val;
		txtMoney.text = money + "";
		aniTime.SetTrigger("Jump");
		// Mirrors every change into ResultManager so the result screen's money total matches.
		ResultManager.Instance.addMoney(val);
	}

	public void changeEngry(float val)
	{
		// Hits of -50 or more shake the UI.
		if (val <= -50)
		{
			animatorUI.SetTrigger("Shock");
		}
		numEngry += val;
		if (numEngry <= 0)
		{
			// Example: energy 30 and val -50 gives -20. The player loses one stick, 5 becomes 4,
			// and changeStickCount refills energy to 100, so the bar shows 1.0.
			changeStickCount(-1);
		}
		engryBar.SetValue(numEngry / numEngryMax);
	}

	public void changeStickCount(int val)
	{
		numStick += val;
		if (numStick <= 0)
		{
			// The count is clamped at 0 before the label is updated.
			numStick = 0;
			onGameOver();
		}
		else
		{
			numEngry = numEngryMax;
			engryBar.SetValue(numEngry / numEngryMax);
		}
		txtStickCount.text = numStick + "";
	}

	public void setBossHp(float val)
	{
		bossHpBar.SetValue(val);
		animatorUI.SetTrigger("Shock");
	}

	public void hasBoss()
	{

		bossHpBar.gameObject.SetActive(true);
		bossWeapon.SetActive(true);
	}

	public void onGameOver()
	{
		status = enumStatus.Ending;
		GSceneManager.Instance.loadScene("GameResult");
		Bundle bdl = Bundle.create("GameResult");
		// Overshooting the countdown leaves timeNow negative, so it is stored as 0.
		bdl.put<float>("Time", timeNow<0?0:timeNow);
	}

	public void onMissionComplete()
	{
		StarManager.Instance.inputCommand("clear");
		StarManager.Instance.inputCommand("time", timeNow);
		bool[] starResult = StarManager.Instance.getResult();
		// Assumes StarManager returns at least three results.
		for(int i=0;i<3;++i)
		{
			Debug.Log("Star["+i+"]="+starResult[i]);
		}
		
		GSceneManager.Instance.loadScene("GameResult");
		Bundle bdl = Bundle.create("GameResult");
		bdl.put<float>("Time", timeNow);
		bdl.put<bool[]>("Star",starResult);
		// Stores Time, Star and Clear for the result scene to read.
		bdl.put<bool>("Clear",true);

	}

	public void onBossDie()
	{
		// Called when the boss is defeated. It hides the stick and shows the boss tip.
		stickObj.SetActive(false);
		bossTipObj.SetActive(true);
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
