/*
 * Destroys any object tagged Enemy that stays inside this trigger.
 */
using UnityEngine;

public class BoxRecycleSensor : MonoBehaviour {

	void OnTriggerStay (Collider other) {

		if (other.tag == "Enemy") {

            Destroy(other.gameObject);

		}

	}

}
