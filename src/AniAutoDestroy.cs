/*
 * Public methods that destroy or deactivate the GameObject this component is attached to.
 */
using UnityEngine;

public class AniAutoDestroy : MonoBehaviour {

	public void destroySelf()
	{
		Destroy(this.gameObject);
	}

	public void unActiveSelf()
	{
		this.gameObject.SetActive(false);
	}
}
