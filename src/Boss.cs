/*
 * A boss fish that reuses Fish's fields but replaces its damage and death handling. Each onAtk
 * lowers HP and pushes the remaining ratio to the boss HP bar. At zero HP the boss is not boxed at
 * once. It tweens up to the camera and waits for 30 taps, each paying one coin. Only then does it
 * fly to the Box, submit its catch command, record the fish and pay its full _money.
 */
using DG.Tweening;
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Boss : Fish, IFish, IMissionAble
{

	[SerializeField]
	BossWeakness[] weakness;

	/// <summary>
	/// Taps needed after defeat before the boss moves to the Box. Each tap lowers this by one and
	/// adds 1 money.
	/// </summary>
	int touchCount=30;

	private void Awake()
	{
		// base.Awake hands the animator and speed to AutoMove. hasBoss then shows the boss HP bar
		// and boss weapon.
		base.Awake();
		GameManager.Instance.hasBoss();
	}

	public void onAtk()
	{
		upFish();
	}

	/// <summary>
	/// The `new` keyword hides Fish.upFish. Only calls made through a Boss reference, such as
	/// onAtk, reach this version. A call through a Fish-typed reference runs the base method, which
	/// skips the sound and the HP bar.
	/// </summary>
	new public void upFish()
	{
		SoundManager.Instance.playSe(Res.Instance.se.seAtk, this.gameObject);
		GameManager.Instance.changeEngry(_engry);
		_HP--;
		// Feeds the bar a 0–1 fraction, for example 15 of 30 HP gives 0.5.
		GameManager.Instance.setBossHp(_HP / (float)_HPMax);
		if (_HP <= 0)
		{
			onDie();
		}
	}

	new void onDie()
	{
		if (mother != null)
		{
			mother.addNum(-1);
		}

		// Reparenting to the camera makes the later DOLocalMove in fishToWaterTop camera-relative.
		this.transform.SetParent(Camera.main.transform);
		foreach (var w in weakness)
		{
			Destroy(w.gameObject);
		}
		Destroy(gameObject.GetComponent<AutoMove>());
		// A kinematic body stops physics from fighting the DOTween movement.
		gameObject.GetComponent<Rigidbody>().isKinematic = true;
		ani.SetBool("Idle", false);
		ani.SetBool("TurnL", false);
		ani.SetBool("TurnR", false);
		ani.SetBool("Walk", false);
		ani.SetBool("Catch", true);

		transform.localPosition = new Vector3(
			transform.localPosition.x,
			transform.localPosition.y,
			transform.localPosition.z - 1
		);
		fishToWaterTop();
		showCatchFx();
	}


	void fishToWaterTop()
	{
		GameManager.Instance.onBossDie();
		var point = GameObject.Find("Box").transform.position;
		// Both tweens start in the same frame and each runs for one second.
		transform.DOMove(new Vector3(
			Camera.main.transform.position.x,
			Camera.main.transform.position.y,
			point.z - 5
		), 1);
		transform.DOLocalMove(new Vector3(
			0,0,5), 1
		);
		UIDownEventListener.Get(gameObject).onDown = (PointerEventData eventData) =>
		{
			var pos = new Vector3(eventData.worldPosition.x, eventData.worldPosition.y, -2f);
			var objFX = GameObject.Instantiate<GameObject>(Res.Instance.prefabFxTouch);
			objFX.transform.position = pos;
			SoundManager.Instance.playSe(Res.Instance.se.seAtk, this.gameObject);
			// With touchCount at 30, the 30th tap triggers the move to the Box.
			touchCount--;
			GameManager.Instance.changeMoney(1);
			if (touchCount <= 0)
			{
				// Clearing the handler makes taps after the last one do nothing.
				UIDownEventListener.Get(gameObject).onDown = null;
				fishToBoxTop();
			}
			return;
		};
	}

	void fishToBoxTop()
	{
		var point = GameObject.Find("Box").transform.position;
		transform.DOMove(new Vector3(point.x, point.y, point.z - 1), 1)
		.OnComplete(() =>
		{
			fishToBox();
		});
	}

	void fishToBox()
	{
		var point = GameObject.Find("Box").transform.position;
		// Targets the same point as fishToBoxTop, so this step only holds the boss there for 0.2 s
		// before paying out and destroying it.
		transform.DOMove(new Vector3(point.x, point.y, point.z - 1), 0.2f)
		.OnComplete(() =>
		{
			onSubmit();
			ResultManager.Instance.addFish(_fishName);
			GameManager.Instance.changeMoney(_money);
			Destroy(this.gameObject);
		});
	}



}
