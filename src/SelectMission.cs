/*
 * Creates one button per level whose area matches the scene ID in the "SelectScene" bundle,
 * showing the level's title and saved stars. A click stores that level in a new "SelectMission"
 * bundle, hands it to the list and loads the mission info scene.
 */
using UnityEngine;
using Org.Landator.DraveDor;

public class SelectMission : GScene {

	[SerializeField]
	MissionList list;

	[SerializeField]
	GameObject prefabUILevelItem;

	[SerializeField]
	GameObject UILevelRoot;



	public void onMissionClick(LevelData data){

		SoundManager.Instance.playSeButton(gameObject);

		Bundle bundle = Bundle.create ("SelectMission");
		bundle.put<LevelData> ("SelectMission", data);

		list.transform.parent = null;

		list.setNowLv (data);

		GSceneManager.Instance.loadScene("MissionInfo");
	}

	public void BackClick(){
		SoundManager.Instance.playSeButton(gameObject);
		GSceneManager.Instance.loadScene("SelectScene");
	}
	
	protected override void onSceneLoaded ()
	{
		loadData ();
	}

	void loadData()
	{
		foreach (LevelData oneData in Res.Instance.levelDatas)
		{
			Bundle bundle = Bundle.getBundle("SelectScene");
			// The ID is stored as an int but compared as a string, so 2 becomes "2" to match area.
			string selectSceneID = bundle.get<int>("SceneID")+string.Empty;

			if (oneData.area == selectSceneID)
			{
				GameObject obj = Instantiate (prefabUILevelItem);
				obj.transform.SetParent (UILevelRoot.transform, false);
				LevelButtonItem btnItem = obj.GetComponent<LevelButtonItem>();
				// The click lambda captures this local, so each button passes its own level.
				LevelData tmpData = oneData;
				btnItem.setTitle(tmpData.title);
				
				// The level id must parse as an integer, and the saved record supplies the stars.
				PlayerLevelData lvData = SelfManager.Instance.getPlayerLevelData(int.Parse(tmpData.id));
				btnItem.setStar(lvData.star);
				
				UIClickEventListener.Get(obj).onClick = (eventData)=>{
					onMissionClick (tmpData);
				};
			}
		}
	}
}
