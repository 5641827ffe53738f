/*
 * On start, tweens this object along its PathData local points over two seconds.
 */
using UnityEngine;
using DG.Tweening;

public class TestDopath : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PathData data = GetComponent<PathData> ();

		gameObject.transform.DOLocalPath(data.Points,2, data.PathType, PathMode.Ignore, 10, Color.blue);
	}
}
