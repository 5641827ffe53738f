/*
 * Result-screen buttons: each plays the button sound, then replay loads GameScene and back loads
 * SelectScene.
 */
using Org.Landator.DraveDor;
using UnityEngine;

public class FishUp : MonoBehaviour
{
	public void onReplayClick ()
	{
		SoundManager.Instance.playSeButton (gameObject);
		GSceneManager.Instance.loadScene ("GameScene");
	}

	public void BackClick ()
	{
		SoundManager.Instance.playSeButton (gameObject);
		GSceneManager.Instance.loadScene ("SelectScene");
	}
}
