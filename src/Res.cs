/*
 * Holds resources that persist across scenes. The first instance records its managerThisObj as the
 * kept manager, keeps it across scene loads, parses the level CSV and groups the levels by area
 * into SceneData objects under a DATA child. Any later instance destroys its own managerThisObj in
 * check. Prefabs, music clips and sound effects are exposed as fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class Res : Singleton<Res>
{


	public GameObject prefabFxTouch;
	public GameObject[] fishPrefab;


	[SerializeField]
	public GameObject fishBasePrefab;

	GameObject dataRoot;
	public TextAsset txtAsset;
	[SerializeField]
	public List<LevelData> levelDatas;

	[SerializeField]
	public List<SceneData> scenes;
	public AudioClip[] bgm;
	public ResSe se;

	void Awake ()
	{
		if (!isInited) {
			init ();
		}
		check ();
	}

	void check ()
	{
		// The IDs differ only for copies made after the first, so the first manager is never
		// destroyed here.
		if (managerInstance.GetInstanceID () != managerThisObj.GetInstanceID ()) {
			Destroy (managerThisObj);
		}
	}

	/// <summary>
	/// Static, so later copies can compare against the first instance's manager object.
	/// </summary>
	static GameObject managerInstance = null;
	[SerializeField]
	GameObject managerThisObj;
	/// <summary>
	/// Static, so init runs once while the app runs.
	/// </summary>
	static bool isInited = false;

	void init ()
	{
		managerInstance = managerThisObj;

		DontDestroyOnLoad (managerThisObj);

		dataRoot = new GameObject ("DATA");
		dataRoot.transform.SetParent (transform, false);





		loadLevelData ();
		loadSceneData ();


		isInited = true;


		DontDestroyOnLoad (gameObject);
	}




	/// <summary>
	/// Must run after loadLevelData. A level with area "2" joins the SceneData whose ID is 2, which
	/// is created the first time that area appears, and the level object is moved under it; an area
	/// that is not a number throws.
	/// </summary>
	public void loadSceneData ()
	{
		List<SceneData> scenes = new List<SceneData> ();


		foreach (LevelData lv in levelDatas) {
			bool isFind = false;

			foreach (SceneData sd in scenes) {
				if (sd.ID == int.Parse (lv.area)) {
					sd.levels.Add (lv);
					lv.gameObject.transform.SetParent (sd.transform, false);
					isFind = true;
					break;
				}
			}
			if (!isFind) {
				GameObject obj = new GameObject ("SceneData_" + lv.area);
				SceneData sd = obj.AddComponent<SceneData> ();
				sd.ID = int.Parse (lv.area);
				obj.transform.SetParent (dataRoot.transform, false);
				scenes.Add (sd);
				sd.levels = new List<LevelData> ();
				sd.levels.Add (lv);
				lv.gameObject.transform.SetParent (sd.transform, false);
			}

		}
		this.scenes = scenes;

	}

	/// <summary>
	/// Skips the header and any row of five or fewer fields. Fills columns 0–7 only, so star goals
	/// stay unset here.
	/// </summary>
	public void loadLevelData ()
	{
		string[] txtContent = this.txtAsset.text.Split ('\n');
		int textCount = 0;
		List<LevelData> list = new List<LevelData> ();
		foreach (string s in txtContent) {
			if (textCount == 0) {
				textCount++;
				continue;
			}

			var fields = s.Split (new char[]{ ',' });
			if (fields.Length > 5) { //防止讀取到空行
				GameObject go = new GameObject ("LevelData_");
				go.transform.SetParent (gameObject.transform, false);
				LevelData data = go.AddComponent<LevelData> ();
				int idx = 0;
				foreach (var item in fields) {
					switch (idx) {
					case 0:
						

						data.id = item;
						// Names each object after its id, such as LevelData_3.
						go.name = "LevelData_" + item;
						break;

					case 1:
						
						data.area = item;
						break;
					case 2:
						
						data.time = item;
						break;
					case 3:
					
						data.set = item;
						break;
					case 4:
						
						data.title = item;
						break;
					case 5:
						
						data.target = item;
						break;
					case 6:
						
						data.mission = item;
						break;
					case 7:
						
						data.desc = item;
						break;	

					}
					idx++;

				}
				if (data.area != null) {
					list.Add (data);
				} else {
					Destroy (go);
				}
				textCount++;
			}
		}

		levelDatas = list;


	}
}
