/*
 * Shows the target text of the level stored in the "SelectMission" bundle when it wakes. Its
 * buttons play the button sound and then load the game, mission selection or fish selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Org.Landator.DraveDor;

public class MissionInfo : MonoBehaviour
{
	[SerializeField]
	Text text;

	public void Awake()
	{
		Bundle bundle = Bundle.getBundle("SelectMission");
		LevelData data = bundle.get<LevelData>("SelectMission");
		Debug.Log("NowLvID=" + data.id);
		// Turns literal backslash-n pairs into real line breaks, so "Catch\nthree" shows on two
		// lines.
		text.text = data.target.Replace("\\n", "\n");
	}

	public void onStartClick(){

		SoundManager.Instance.playSeButton(gameObject);

		GSceneManager.Instance.loadScene("GameScene");
	}

	public void onBackClick(){
		SoundManager.Instance.playSeButton(gameObject);
		GSceneManager.Instance.loadScene("SelectMission");
	}

	public void goSelectFishUp(){
		SoundManager.Instance.playSeButton(gameObject);
		GSceneManager.Instance.loadScene("SelectFishUper");
	}
}
