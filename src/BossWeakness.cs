/*
 * Component linking a weak point to its Boss and an effect prefab.
 */
using UnityEngine;

public class BossWeakness : MonoBehaviour {
	[SerializeField]
	public Boss boss;
	[SerializeField]
	public GameObject prefabFX;

}
