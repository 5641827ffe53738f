/*
 * A fish spawner configured from one LevelDetailData row. Start spawns startNum fish at once.
 * Then, while the game is Playing, Update runs nowTime and spawns onceNum fish every checkTime
 * seconds inside the start–end window, never exceeding maxNum live fish. Fish report their removal
 * through addNum(-1), which frees room under the cap. When the window is over and nextSN is not
 * "0", the spawner copies timing and counts from the borner with that SN. It keeps its own fish
 * type, area and clock.
 */
using UnityEngine;

public class FishBorner : MonoBehaviour
{
	[SerializeField] string nextSN;
	[SerializeField] string SN;
	[SerializeField] private TypeArea area = TypeArea.ABCD;
	[SerializeField] int maxNum;
	[SerializeField] int startNum;
	[SerializeField] int nowNum = 0;
	[SerializeField] int onceNum;
	[SerializeField] string fishID;
	[SerializeField] GameObject prefabFish;
	[SerializeField] float nowTime = 0;
	[SerializeField] float endTime;
	[SerializeField] float startTime = 0;
	[SerializeField] float checkTime;
	[SerializeField] float nowCheckTime = 0;

	public string getSN()
	{
		return SN;
	}
	private FishData fishData;

	public enum TypeArea
	{
		ABCD,
		E
	}

	Fish getFish(int fishID)
	{
		var objFish = GameObject.Instantiate<GameObject>(Res.Instance.fishBasePrefab);
		objFish.name = "Fish_" + fishID;
		var fish = objFish.GetComponent<Fish>();
		fish.mother = this;
		return fish;
	}

	// Use this for initialization
	void Start()
	{
		firstBorn();
	}

	public void set(LevelDetailData levelDetailData)
	{
		// Any area other than "abcd" falls back to the inner area E.
		if (levelDetailData.area == "abcd")
		{
			area = TypeArea.ABCD;
		}
		else
		{
			area = TypeArea.E;
		}
		maxNum = levelDetailData.max_num;
		startNum = levelDetailData.start_num;
		endTime = levelDetailData.end_time;
		startTime = levelDetailData.start_time;
		checkTime = levelDetailData.update_time;
		onceNum = levelDetailData.once_num;
		fishID = levelDetailData.fish_id;
		SN = levelDetailData.sn;
		nextSN = levelDetailData.next;
		name = "Borner_" + SN + "(" + fishID + ")";
		// fish_id is 1-based, so "1" selects fishPrefab[0]. A non-numeric id makes int.Parse
		// throw.
		prefabFish = Res.Instance.fishPrefab[int.Parse(fishID) - 1];
	}

	Vector3 randPos()
	{
		float rang = 7f;
		float x;
		float y;
		if (area == TypeArea.ABCD)
		{
			// Rejection sampling: it redraws until the point leaves the inner ±3.5 square. ABCD
			// therefore yields the ring between the ±3.5 and ±7 squares.
			do
			{
				x = Random.Range(-1 * rang, rang);
				y = Random.Range(-1 * rang, rang);
			} while (x > -1 * rang / 2 && x < rang / 2 && y > -1 * rang / 2 && y < rang / 2);
		}
		else
		{
			// Area E is the inner ±3.5 square, the region ABCD excludes.
			x = Random.Range(-1 * rang / 2, rang / 2);
			y = Random.Range(-1 * rang / 2, rang / 2);
		}

		return new Vector3(x, y, 1);
	}

	void firstBorn()
	{
		nowTime = 0;
		if (startNum > 0)
		{
			for (int i = 0; i < startNum; ++i)
			{
				born();
			}
		}
	}

	void Update()
	{
		if (GameManager.Instance.status == GameManager.enumStatus.Playing)
		{
			nowTime += Time.deltaTime;
			// An endTime of 0 means spawning never stops. Because && binds tighter than ||, that
			// case spawns even before startTime.
			if (nowTime >= startTime && nowTime <= endTime || endTime == 0)
			{
				tryBorn();
			}
			else if (nowTime >= endTime && nextSN != "0")
			{
				// nowTime is not reset, so the next borner's window is read against this borner's
				// running clock.
				var borner = MissionList.Instance.findFishBorner(nextSN);
				if (borner != null)
				{
					nextBorner(borner);
				}
			}
		}
	}

	void nextBorner(FishBorner pBorner)
	{
		setTime(pBorner.endTime, pBorner.startTime, pBorner.checkTime);
		startNum = pBorner.startNum;
		maxNum = pBorner.maxNum;
		onceNum = pBorner.onceNum;
		nextSN = pBorner.nextSN;
	}

	void born()
	{
		if (prefabFish != null)
		{
			var obj = GameObject.Instantiate<GameObject>(prefabFish);
			obj.transform.position = randPos();
			// The integer overload of Random.Range excludes the max, giving -360 to 359 degrees.
			obj.transform.eulerAngles = new Vector3(0, 0, Random.Range(-360, 360));
			obj.GetComponent<Fish>().mother = this;
			// Passing true keeps the random world position when parenting under the spawner.
			obj.transform.SetParent(this.transform, true);
			nowNum++;
		}
	}

	void tryBorn()
	{
		if (nowNum < maxNum)
		{
			// The check timer only advances while below the cap, so a full spawner does not bank a
			// burst.
			nowCheckTime += Time.deltaTime;
			if (nowCheckTime >= checkTime)
			{
				for (int i = 0; i < onceNum; ++i)
				{
					// Caps each burst. For example, with maxNum 10, nowNum 8 and onceNum 5, only 2
					// fish are born.
					if (nowNum < maxNum)
					{
						born();
					}
				}
				nowCheckTime = 0;
			}
		}
	}

	public void setTime(float end, float start, float check)
	{
		endTime = end;
		startTime = start;
		checkTime = check;
	}

	/// <summary>
	/// Fish call this with -1 when caught or killed, which lets tryBorn refill.
	/// </summary>
	public void addNum(int num)
	{
		nowNum += num;
	}


	GameObject getFxObj(string fxName)
	{
		Debug.LogWarning("getFxObj");
		return new GameObject("FXObj");
	}

}
