/*
 * Destroys its object once the assigned particle system is no longer alive.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem ps;

	void Update ()
	{
		if (ps && !ps.IsAlive ()) {
			Destroy (gameObject);
		}
	}
}
