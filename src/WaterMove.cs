/*
 * Each physics step, scrolls two textures on this material and raises its _X float.
 */
using UnityEngine;

public class WaterMove : MonoBehaviour {

	private float test = 0f;
	void FixedUpdate()
	{   
		test = test + 0.0003f;

		// The offset grows by 0.001 per second of game time, so it is 0.01 after ten seconds.
		float offset = Time.time * 0.001f;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
		GetComponent<Renderer>().material.SetTextureOffset("_WiggleTex", new Vector2(0, offset));
		gameObject.GetComponent<Renderer>().material.SetFloat("_X", test);
	}
}
