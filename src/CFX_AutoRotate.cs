using UnityEngine;

public class CFX_AutoRotate: MonoBehaviour
{
	public Vector3 rotation;
	public Space space = Space.Self;
	
	// Update is called once per frame
	void Update () 
	{
		// rotation is degrees per second on each axis, applied in the chosen space.
		this.transform.Rotate(rotation * Time.deltaTime, space);
	}
}
