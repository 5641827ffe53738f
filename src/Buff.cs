/*
 * A timed component that counts time down by the fixed step only while the game is Playing. At
 * zero it destroys itself, leaving its GameObject in place.
 */
using UnityEngine;

[System.Serializable]
public class Buff : MonoBehaviour {

	public GameObject target;
	[SerializeField]
	public float time = 5f;
    private bool isActivity = true;

    private void init (float ptime) {
		time = ptime;
	}

	virtual protected void FixedUpdate () {
		
        if (isActivity && GameManager.Instance.status == GameManager.enumStatus.Playing) {

            time -= Time.fixedDeltaTime;

            if (time <= 0) {

                Destroy(this);

            }

        }

	}

}
