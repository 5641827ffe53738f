/*
 * On levels 4, 5, 8, 9 and 10, while the game is Playing and a slot is free, a 20-second cooldown
 * counts down. When it expires, props[0] is spawned under this object. Spawning consumes the one
 * slot and restarts the cooldown, and recover returns the slot, so only one item can be pending at
 * a time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PropManager : Singleton<PropManager>
{

	[SerializeField]
	GameObject[] props;

	float cd = 20;
	float CDMax = 20;

	int count = 1;

	private void createItem()
	{
		count--;
		var pre = Instantiate<GameObject>(props[0]);
		pre.transform.SetParent(this.transform, false);
		cd = CDMax;
	}

	public void recover()
	{
		count++;
	}

	private void FixedUpdate()
	{
		var id = MissionList.Instance.getNowLvID();
		if (id == 4 ||
			id == 5 ||
			id == 8 ||
			id == 9 ||
			id == 10)
		{
			if (count > 0)
			{
				if (GameManager.Instance.status == GameManager.enumStatus.Playing)
				{
					// The cooldown pauses while no slot is free.
					cd -= Time.fixedDeltaTime;
					if (cd <= 0)
					{
						createItem();
					}
				}
			}
		}
	}

}
