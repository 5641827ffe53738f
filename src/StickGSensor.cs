/*
 * Turns a forward jolt of the device into a catch. FixedUpdate watches gyro acceleration, and
 * fishUp starts the rod's path tween and, 0.3 s later, a sphere sweep that lifts fish and hits
 * boss weak points. onFish blocks a new catch until the tween ends, and StickMoveSensor reads it
 * to pause camera movement.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class StickGSensor : MonoBehaviour
{
	public GameObject stickObj;
	public GameObject senserObj;
	public GameObject objCombo;
	public bool onFish = false;

	void Awake ()
	{
		Input.gyro.enabled = true;
	}

	void FixedUpdate ()
	{
		// userAcceleration leaves out gravity; 0.4 g along z triggers a catch.
		if (Input.gyro.userAcceleration.z >= 0.4f) {
			//fishUp
			fishUp ();
		}
	}

	IEnumerator catchSensorYield ()
	{
		yield return new WaitForSeconds (0.3f);
		int combo = 0;
		Debug.DrawLine (this.stickObj.transform.position, this.senserObj.transform.position - new Vector3 (0, 0, 1f));
		RaycastHit[] catchsObj = Physics.SphereCastAll (this.senserObj.transform.position - new Vector3 (0, 0, 1f), 0.5f, new Vector3 (0, 0, 1f));

		foreach (RaycastHit o in catchsObj) {
			//判斷是否點到相對物件
			if (o.collider.gameObject.tag == "Enemy") {
				//收集的魚數量
				combo++;

				o.collider.gameObject.GetComponent<IFish> ().upFish ();

			} 
		}

		// The bonus counts fish beyond the first: three fish give 2 money, a Combo extra of 2 and
		// one combo_2 command.
		if (combo > 1) {
			objCombo.SetActive (true);
			GameManager.Instance.changeMoney (combo - 1);
			ResultManager.Instance.addExtra ("Combo", combo - 1);
			MissionManager.Instance.inputCommand ("combo_2");
		}


		// A narrower 0.1 sweep that only looks for boss weak points.
		catchsObj = Physics.SphereCastAll (this.senserObj.transform.position - new Vector3 (0, 0, 1f), 0.1f, new Vector3 (0, 0, 1f));
		foreach (RaycastHit o in catchsObj) {
			//判斷是否點到相對物件
			if (o.collider.gameObject.tag == "Boss") {

				o.collider.gameObject.GetComponent<BossWeakness> ().boss.onAtk ();
				GameObject fxObj = GameObject.Instantiate (o.collider.gameObject.GetComponent<BossWeakness> ().prefabFX);
				fxObj.transform.position = o.collider.gameObject.transform.position;


			}
		}
	}




	void fishUp ()
	{
		if (!onFish) {
			onFish = true;

			PathData data = stickObj.GetComponent<PathData> ();
			StartCoroutine (catchSensorYield ());
			stickObj.transform.DOLocalPath (data.getPaths (),
				0.5f, data.PathType, PathMode.Ignore, 10, null).OnComplete (() => {
				onFish = false;
			});

		}

	}


}
