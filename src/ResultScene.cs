/*
 * Fills the result screen when it wakes with the ResultManager summary and the elapsed time from
 * the "GameResult" bundle. For a cleared run, it also shows the earned stars and saves them with
 * the time for the level held in the "SelectMission" bundle.
 */
using UnityEngine;
using UnityEngine.UI;
using Org.Landator.DraveDor;

public class ResultScene : MonoBehaviour
{
	[SerializeField]
	Text text;
	[SerializeField]
	Text textTime;
	[SerializeField]
	GameObject[] stars;

	public void Awake()
	{
		text.text = ResultManager.Instance.ToString ();

		Bundle bundle = Bundle.getBundle("GameResult");
		float time = bundle.get<float> ("Time");

		// Negative times are shown and saved as zero.
		if (time < 0)
		{
			time = 0;
		}
		// Truncates to two decimals, for example 12.347 becomes 1234.7, is floored to 1234, and is
		// shown as 12.34s.
		textTime.text = Mathf.Floor (time * 100) / 100 +"s";

		bool isClear = bundle.get<bool> ("Clear");

		if (isClear)
		{
			bool[] star = bundle.get<bool[]> ("Star");

			// Both the stars field and the Star array need at least three entries.
			for (int i = 0; i < 3; ++i)
			{
				stars [i].SetActive (star [i]);
			}
		
			Bundle bundleLevelInfo = Bundle.getBundle("SelectMission");
			LevelData data = bundleLevelInfo.get<LevelData>("SelectMission");

			// Only cleared runs reach this save, and the level id string must parse as an integer.
			SelfManager.Instance.saveLevelResult (int.Parse(data.id), star, time, 0);
		}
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
