/*
 * Starting plays the button sound and loads the mission info scene.
 */
using UnityEngine;
using Org.Landator.DraveDor;

public class SelectFishUper : MonoBehaviour
{

	public void onStartClick(){
		
		SoundManager.Instance.playSeButton(gameObject);
		
		GSceneManager.Instance.loadScene("MissionInfo");
	}
}
