using UnityEngine;

public class IndexScene : Org.Landator.DraveDor.GScene
{
	protected override void onSceneLoaded ()
	{
	}


	/// <summary>
	/// Start button on the title scene, which opens level selection.
	/// </summary>
	public void onStartClick ()
	{
		Singleton<SoundManager>.Instance.playSeButton (gameObject);

		Singleton<Org.Landator.DraveDor.GSceneManager>.Instance.loadScene ("SelectScene");

	}

}
