/*
 * Base for props that are launched with a (300, 300) force on Awake and, when pressed, notify
 * PropManager, run onUse and destroy themselves.
 */
using UnityEngine;
using Org.Landator.DraveDor;
using UnityEngine.EventSystems;

public abstract class TouchProp : MonoBehaviour
{

	void Awake ()
	{
		create ();
	}

	protected abstract void onUse ();

	public void create ()
	{

		Rigidbody2D r2 = GetComponent<Rigidbody2D> ();
		r2.AddForce (new Vector2 (300, 300));
		UIDownEventListener.Get (gameObject).onDown = delegate(PointerEventData eventData) {
			PropManager.Instance.recover ();
			onUse ();

			Destroy (gameObject);
		};


	}
}
