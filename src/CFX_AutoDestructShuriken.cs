using UnityEngine;
using System.Collections;

/// <summary>
/// Autodestruct shuriken.
/// Selfdestruction for environment objects using shuriken particle effects.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable() {
		// Runs on every enable, so a deactivated and reused object is watched again.
		StartCoroutine ("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()
	{
		while(true) {
			// Polls twice a second, so removal lags the end of the effect by up to 0.5 s.
			yield return new WaitForSeconds(0.5f);
			// IsAlive(true) also counts child particle systems.
			if(!this.GetComponent<ParticleSystem>().IsAlive(true)) {
				if(OnlyDeactivate) {
					this.gameObject.SetActive(false);
				} else
					GameObject.Destroy(this.gameObject);
				break;
			}
		}
	}
}
