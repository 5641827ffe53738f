/*
 * When used, plays a sound, spawns an effect at the prop and paralyses each Enemy-tagged collider
 * the sphere sweep hits.
 */
using UnityEngine;

/**
 * 電魚竿
 * */
public class PropElectricShock : TouchProp
{
	[SerializeField]
	GameObject effectObj;

	protected override void onUse ()
	{
		SoundManager.Instance.playSe (Res.Instance.se.seEngry, gameObject);
		GameObject effect = GameObject.Instantiate (effectObj);
		effect.transform.position = transform.position;
		// A radius-3 sphere from one unit behind the prop, swept along +z with no distance limit.
		RaycastHit[] catchsObj = Physics.SphereCastAll (transform.position - new Vector3 (0, 0, 1f), 3f, new Vector3 (0, 0, 1f));

		foreach (RaycastHit o in catchsObj) {
			//判斷是否點到相對物件
			if (o.collider.gameObject.tag == "Enemy") {
				o.collider.gameObject.AddComponent<ParalysisBuff> ();

			}
		}
	}
}
