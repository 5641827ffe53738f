/*
 * A catchable fish whose HP drops with each upFish call, and which changes the player's energy by
 * _engry on every hit. When HP reaches zero, the fish tells its FishBorner to lower its live
 * count. It then stops physics and roaming, plays the catch animation and effect, and tweens into
 * the "Box" object. Only after both tweens finish does it send _catchCommand to MissionManager. It
 * also records _fishName in ResultManager, pays _money and destroys itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Fish : MonoBehaviour, IFish, IMissionAble
{
	[SerializeField]
	public AutoMove autoMove;
	
	public FishBorner mother;

	[SerializeField] GameObject catchFXObj;

	[SerializeField] int _id;
	[SerializeField] protected string _fishName;
	public float _HP;
	public int _HPMax;

	public int _engry;

	[SerializeField] protected int _money;
	[SerializeField]
	protected Animator ani;

	[SerializeField] string _catchCommand = "catch_fish";
	[SerializeField] float speed = 1;

	/// <summary>
	/// AutoMove must receive the animator and speed here, before it starts moving the fish.
	/// </summary>
	public void Awake()
	{
		autoMove.setAnimator(ani);
		autoMove.setSpeed(speed);
	}

	/// <summary>
	/// Only updates the spawner count, so the FishBorner can replace this fish. It does not move or
	/// destroy the fish.
	/// </summary>
	public void onCatch()
	{
		Debug.Log("onCatch:" + mother);
		if (mother != null)
		{
			mother.addNum(-1);
		}

		
	}
	public void setCatchFx(GameObject fxObj)
	{
		catchFXObj = fxObj;
	}

	public void onSubmit()
	{
		MissionManager.Instance.inputCommand(_catchCommand);
	}

	public void showCatchFx()
	{
		if (catchFXObj != null)
		{
			// The effect is placed at the fish's world position, then parented to the camera,
			// which keeps that world position.
			var obj = Instantiate<GameObject>(catchFXObj);
			obj.transform.position = this.gameObject.transform.position;
			obj.transform.SetParent(Camera.main.transform);
		}
	}

	public void upFish()
	{
		GameManager.Instance.changeEngry(_engry);
		// _HP is a float lowered by exactly 1 per hit, so a fish with _HP 3 dies on the third
		// call.
		_HP--;
		if (_HP <= 0)
		{
			onDie();
		}
	}

	void onDie()
	{
		if (mother != null)
		{
			mother.addNum(-1);
		}
		SoundManager.Instance.playSe(Res.Instance.se.seWater, this.gameObject);
		this.transform.SetParent(Camera.main.transform);

		Destroy(gameObject.GetComponent<AutoMove>());
		// A kinematic body stops physics from fighting the DOTween movement toward the Box.
		gameObject.GetComponent<Rigidbody>().isKinematic = true;
		ani.SetBool("Idle", false);
		ani.SetBool("TurnL", false);
		ani.SetBool("TurnR", false);
		ani.SetBool("Walk", false);
		ani.SetBool("Catch", true);

		transform.localPosition = new Vector3(
			transform.localPosition.x,
			transform.localPosition.y,
			transform.localPosition.z -1
		);
        // fishToBoxTop takes 1 s, then fishToBox takes 0.2 s, and only then is the catch submitted
        // and paid.
        fishToBoxTop();
		showCatchFx();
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
		// Uses the same point as fishToBoxTop, so this step only delays the payout by 0.2 s.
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
