using UnityEngine;

/// <summary>
/// Result panel buttons: replay reloads GameScene, and back returns to level selection.
/// </summary>
public class FishUp : MonoBehaviour
{
	public void onReplayClick ()
	{
		Singleton<SoundManager>.Instance.playSeButton (gameObject);
		Singleton<Org.Landator.DraveDor.GSceneManager>.Instance.loadScene ("GameScene");
	}

	public void BackClick ()
	{
		Singleton<SoundManager>.Instance.playSeButton (gameObject);
		Singleton<Org.Landator.DraveDor.GSceneManager>.Instance.loadScene ("SelectScene");
	}
}
