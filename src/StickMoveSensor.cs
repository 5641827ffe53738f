/*
 * Pans the main camera by device tilt while no catch is running, clamping its x and y to the range
 * -7 to +7.
 */
using UnityEngine;

public class StickMoveSensor : MonoBehaviour
{

	[SerializeField]
	private StickGSensor stickGSensor;

	//side scroller move
	private Vector2 areaMax = new Vector2(+7f, +7f);
	private Vector2 areaMin = new Vector2(-7f, -7f);

	void FixedUpdate ()
	{
		float x = filter (Input.acceleration.x);
		float y = filter (Input.acceleration.y);



		//side scroller move

		if (!stickGSensor.onFish) {
			// Moves by a fifth of the filtered tilt each physics step, so a tilt of 0.5 moves the
			// camera 0.1 units.
			Vector2 NextPos = checkMove (new Vector2 (Camera.main.transform.position.x + x / 5, Camera.main.transform.position.y + y / 5));
			Camera.main.transform.position = new Vector3 (NextPos.x, NextPos.y, Camera.main.transform.position.z);
			
		}

	}

	Vector2 checkMove (Vector2 v2)
	{
		if (v2.x > areaMax.x) {
			v2 = new Vector2 (areaMax.x, v2.y);
		}
		if (v2.x < areaMin.x) {
			v2 = new Vector2 (areaMin.x, v2.y);
		}
		if (v2.y > areaMax.y) {
			v2 = new Vector2 (v2.x, areaMax.y);
		}
		if (v2.y < areaMin.y) {
			v2 = new Vector2 (v2.x, areaMin.y);
		}
		return v2;
	}

	/// <summary>
	/// Dead zone and clamp: values between -0.05 and 0.05 become 0, and the rest are capped to
	/// -1..1, so 1.3 gives 1.
	/// </summary>
	float filter (float value)
	{
		if (Mathf.Abs (value) < 0.05f) {
			return 0f;
		} else if (value > 1f) {
			return 1f;
		} else if (value < -1f) {
			return -1f;
		}
		return value;
	}
}
