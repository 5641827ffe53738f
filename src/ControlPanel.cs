/*
 * Runs a settings panel: one button opens and closes it through the animator's isOpen flag, and a
 * music button switches background music through SoundManager and swaps its own icon to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlPanel : MonoBehaviour
{
	[SerializeField]
	Image btnBgm;
	[SerializeField]
	GameObject btnInfo;
	[SerializeField]
	GameObject btnControl;


	bool isOpen = false;
	[SerializeField]
	Animator animator;
	[SerializeField]
	Sprite imgBgmClose;
	[SerializeField]
	Sprite imgBgmOpen;

	void Awake ()
	{
		// Sets the icon from SoundManager's current music state, so it is right before any click.
		if (SoundManager.Instance.isBgm ()) {
			btnBgm.sprite = imgBgmOpen;
		} else {
			btnBgm.sprite = imgBgmClose;

		}
	}

	public void openControl ()
	{
		isOpen = !isOpen;
		animator.SetBool ("isOpen", isOpen);

		SoundManager.Instance.playSeButton (gameObject);
	}

	public void clickBgm ()
	{
		SoundManager.Instance.playSeButton (gameObject);
		if (SoundManager.Instance.isBgm ()) {

			SoundManager.Instance.closeBgm ();
			btnBgm.sprite = imgBgmClose;

		} else {
			SoundManager.Instance.openBgm ();
			btnBgm.sprite = imgBgmOpen;
		}
	}


}
