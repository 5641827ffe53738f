using UnityEngine;
using UnityEngine.UI;
using Org.Landator.DraveDor;

/// <summary>
/// Shows the goal text of the level picked on the mission list and routes to the game, the list or
/// the fish upgrade scene.
/// </summary>
public class MissionInfo : MonoBehaviour
{
	[SerializeField]
	Text text;

	public void Awake()
	{
		// Reads the bundle SelectMission puts before loading this scene; opening this scene
		// without it leaves no level data.
		Bundle bundle = Bundle.getBundle("SelectMission");
		LevelData data = bundle.get<LevelData>("SelectMission");
		Debug.Log("NowLvID=" + data.id);
		// Goal text stores line breaks as the two characters backslash and n, so they are turned
		// into real newlines here.
		text.text = data.target.Replace("\\n", "\n");
	}

	public void onStartClick(){

		Singleton<SoundManager>.Instance.playSeButton(gameObject);

		Singleton<GSceneManager>.Instance.loadScene("GameScene");
	}

	public void onBackClick(){
		Singleton<SoundManager>.Instance.playSeButton(gameObject);
		Singleton<GSceneManager>.Instance.loadScene("SelectMission");
	}

	public void goSelectFishUp(){
		Singleton<SoundManager>.Instance.playSeButton(gameObject);
		Singleton<GSceneManager>.Instance.loadScene("SelectFishUper");
	}
}
