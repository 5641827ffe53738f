using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	ParticleSystem[] systems;
	
	void OnEnable() {
		// Only systems present at enable time are toggled.
		systems = GetComponentsInChildren<ParticleSystem>();

		// Turn off emission immediately
		foreach(ParticleSystem ps in systems)
			ps.enableEmission = false;

		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame() {
		// Delay
		yield return null;

		// Turn on emission on the following frame
		foreach(ParticleSystem ps in systems) {
			ps.enableEmission = true;
			// Play(true) also restarts the child systems.
			ps.Play(true);
		}
	}
}
