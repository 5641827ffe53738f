using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour
{
	public Vector3 min = new Vector3(0, 0, 0); // minimum random values
	public Vector3 max = new Vector3(0, 360, 0); // maximum random values

	// Use this for initialization
	void Start () {
		// Each axis is drawn independently within [min, max]; the defaults give only a random yaw.
		transform.eulerAngles = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z));
	}
}
