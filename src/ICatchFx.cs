using UnityEngine;

/// <summary>
/// Empty component kept for attaching in scenes.
/// </summary>
public class ICatchFx : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
