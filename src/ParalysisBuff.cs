/*
 * A timed Buff that disables the object's AutoMove and zeroes its velocity when added. When the
 * buff destroys itself on expiry, OnDestroy re-enables AutoMove.
 */
using UnityEngine;

public class ParalysisBuff : Buff {

    private AutoMove autoMove;

    private float saveSpeed;

    void Awake() {

        autoMove = this.GetComponent<AutoMove>();

        if (autoMove != null) {

            autoMove.enabled = false;
			this.GetComponent<Rigidbody>().velocity = Vector3.zero;

        }

    }

    void OnDestroy() {

        if (autoMove != null) {

            autoMove.enabled = true;

        }

    }
	
}
