/*
 * Title scene: the start button plays the button sound and loads SelectScene; scene load needs no
 * setup.
 */
using Org.Landator.DraveDor;
using UnityEngine;

public class IndexScene : GScene
{
	protected override void onSceneLoaded ()
	{
	}


	public void onStartClick ()
	{
		SoundManager.Instance.playSeButton (gameObject);

		GSceneManager.Instance.loadScene ("SelectScene");

	}

}
