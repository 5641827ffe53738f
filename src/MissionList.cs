/*
 * Builds a level's play setup from two CSV text assets. readyGame takes the chosen LevelData from
 * the "SelectMission" bundle. loadLevel then resets results, parses the level's row again, creates
 * the Mission and StarMission objects from its goal strings and sets the game clock.
 * loadLevelDetails reads the spawn table rows for the level's set and creates one FishBorner per
 * row. Parsed rows become LevelData or LevelDetailData components on new child objects, and each
 * load replaces levelDatas or levelDetails.
 */
using Org.Landator.DraveDor;
using UnityEngine;
using System.Collections.Generic;
using System;

public class MissionList : Singleton<MissionList>
{

	public LevelData[] levelDatas;
	public LevelDetailData[] levelDetails;
	public TextAsset txtAsset;
	public TextAsset txtDetailAsset;
	public GameObject[] missionObj;
	/// <summary>
	/// The level being played; set by readyGame or setNowLv and read by getNowLvID.
	/// </summary>
	LevelData nowLv;
	/// <summary>
	/// Filled by loadLevelDetails and searched by findFishBorner; items are only ever added, across
	/// all loads.
	/// </summary>
	List<FishBorner> borners = new List<FishBorner> ();

	public void setNowLv (LevelData lv)
	{
		nowLv = lv;
	}

	public int getNowLvID ()
	{
		// nowLv must be set first; an id that is not an integer throws FormatException.
		return int.Parse (nowLv.id);

	}

	public void readyGame ()
	{
		Debug.Log ("readyGame");
		Bundle bundle = Bundle.getBundle ("SelectMission");

		nowLv = bundle.get<LevelData> ("SelectMission");
		Debug.Log ("NowLv=" + nowLv.id);
		// Both calls receive the bundle's object; loadLevel builds its missions from its own
		// parsed copy of the row.
		loadLevel (nowLv);
		loadLevelDetails (nowLv);
	}

	void Awake ()
	{
	}

	public void loadLevel (LevelData lv)
	{
		// Clears results before the new level's missions are created.
		ResultManager.Instance.reset ();
		// Keeps only rows whose id matches, so levelDatas ends up holding just this level.
		load (lv, txtAsset);

		// The parsed copy carries star1 to star3 from columns 8, 10 and 12; if no row matched this
		// is null and the next line throws.
		LevelData aData = getLevelData (lv);
		createMissions (aData.mission);
		createStarMissions (aData);
		GameManager.Instance.setTime (float.Parse (aData.time));
	}

	/// <summary>
	/// Each star cell is "description:command:value", so "Catch 10:catch:10" needs 10. Blank or
	/// missing cells are skipped, which can leave fewer than three targets.
	/// </summary>
	public GameObject createStarMissions (LevelData data)
	{
		string[] missions = new string[]{ data.star1, data.star2, data.star3 };

		GameObject missionRoot = new GameObject ("StarMission");
		missionRoot.transform.SetParent (this.transform, true);
		StarMission starMission = missionRoot.AddComponent<StarMission> ();
		int num = 0;
		List<StarTarget> targets = new List<StarTarget> ();
		foreach (string m in missions) {

			if (string.IsNullOrWhiteSpace (m))
				continue;
			num++;

			GameObject targetItem = new GameObject ("StarTarget");
			StarTarget missionTarget = targetItem.AddComponent<StarTarget> ();
			targets.Add (missionTarget);
			targetItem.transform.SetParent (missionRoot.transform, true);
			// A cell with fewer than three ':' parts throws IndexOutOfRangeException; extra parts
			// are ignored.
			string[] contents = m.Split (new char[]{ ':' });
			missionTarget.description = contents [0];
			missionTarget.setCommand (contents [1]);
			missionTarget.setValueNeed (int.Parse (contents [2]));
		}
		starMission._targets = targets.ToArray ();


		// init must run after _targets is assigned, since it counts them.
		starMission.init ();
		return missionRoot;


	}

	public GameObject createMissions (string strMissions)
	{
		// Goals are separated by ';' and each is "description:command:count", so "Catch
		// 5:catch:5;Combo:combo_2:1" makes two targets.
		string[] missions = strMissions.Split (new char[]{ ';' });

		GameObject missionRoot = new GameObject ("Mission");
		missionRoot.transform.SetParent (this.transform, true);
		Mission mission = missionRoot.AddComponent<Mission> ();
		int num = 0;
		List<MissionTarget> targets = new List<MissionTarget> ();
		foreach (string m in missions) {

			// Blank pieces, such as the one after a trailing ';', are skipped.
			if (m.Trim ().Equals (string.Empty))
				continue;
			num++;

			GameObject targetItem = new GameObject ("MissionTarget");
			MissionTarget missionTarget = targetItem.AddComponent<MissionTarget> ();
			targets.Add (missionTarget);
			targetItem.transform.SetParent (missionRoot.transform, true);
			Debug.Log (m);
			string[] contents = m.Split (new char[]{ ':' });
			missionTarget.description = contents [0];
			missionTarget.setCommand (contents [1]);
			missionTarget.setNumNeed (int.Parse (contents [2]));
		}
		mission._targets = targets.ToArray ();
		mission.init ();


		// Shows the goal list text on the Mission's own label.
		mission.txtMission.text = mission.ToString ();
		return missionRoot;


	}

	/// <summary>
	/// Matches by id string and returns the first match, or null when nothing matches or levelDatas
	/// is unset.
	/// </summary>
	public LevelData getLevelData (LevelData lv)
	{
		if (levelDatas != null) {
			foreach (LevelData data in levelDatas) {
				if (data.id == lv.id)
					return data;
			}
		}
		return null;

	}

	/// <summary>
	/// The first line is a header and is skipped. A numeric column that fails to parse throws and
	/// stops the load before levelDetails is replaced.
	/// </summary>
	public void loadLevelDetails (LevelData level)
	{
		Debug.Log ("讀取關卡明細:id=" + level.id + ",set=" + level.set);

		string[] txtContent = this.txtDetailAsset.text.Split ('\n');
		int textCount = 0;
		List<LevelDetailData> list = new List<LevelDetailData> ();
		foreach (string s in txtContent) {
			if (textCount == 0) {
				textCount++;
				continue;
			}

			var fields = s.Split (new char[]{ ',' });
			// Rows with five or fewer fields, such as blank lines, are skipped. Columns past index
			// 10 are ignored.
			if (fields.Length > 5) {
				if (fields [1].Equals (level.set)) {
					GameObject go = new GameObject ("LevelDetailData");
					go.transform.SetParent (gameObject.transform, false);
					LevelDetailData data = go.AddComponent<LevelDetailData> ();
					int idx = 0;
					foreach (var item in fields) {
						switch (idx) {
						case 0:
							data.sn = item;
							break;

						case 1:
							data.set_id = item;
							break;
						case 2:
							data.fish_id = item;
							break;
						case 3:
							data.start_time = float.Parse (item);
							break;
						case 4:
							data.end_time = float.Parse (item);
							break;
						case 5:
							data.area = item;						
							break;
						case 6:
							data.start_num = int.Parse (item);						
							break;
						case 7:
							data.max_num = int.Parse (item);						
							break;
						case 8:
							data.update_time = float.Parse (item);						
							break;
						case 9:
							data.once_num = int.Parse (item);						
							break;

						case 10:
							data.next = item;						
							break;
						}
						idx++;

					}
					// Rows that reach here have at least six fields, so area is set and the row is
					// kept.
					if (data.area != null) {
						list.Add (data);
						createBorner (data);
					} else {
						Destroy (go);
					}
				}

				textCount++;
			}
		}

		levelDetails = list.ToArray ();
	}


	/// <summary>
	/// The new object has no parent, so it sits at the scene root; set passes it the row's spawn
	/// settings.
	/// </summary>
	void createBorner (LevelDetailData levelDetailData)
	{
		GameObject obj = new GameObject ("Borner");
		FishBorner fb = obj.AddComponent<FishBorner> ();
		fb.set (levelDetailData);
		borners.Add (fb);
	}

	/// <summary>
	/// Linear search over every border created so far; returns the first with a matching SN, else
	/// null.
	/// </summary>
	public FishBorner findFishBorner (string SN)
	{
		foreach (FishBorner b in borners) {
			if (b.getSN () == SN) {
				return b;
			}
		}
		return null;
	}

	/// <summary>
	/// Uses the same header skip and short-row filter as loadLevelDetails and matches column 0
	/// against level.id. Stars come from columns 8, 10 and 12; columns 9 and 11 are not read.
	/// </summary>
	public void load (LevelData level, TextAsset pTxtAsset)
	{
		Debug.Log ("讀取關卡:" + level.id);

		string[] txtContent = pTxtAsset.text.Split ('\n');
		int textCount = 0;
		List<LevelData> list = new List<LevelData> ();
		foreach (string s in txtContent) {
			if (textCount == 0) {
				textCount++;
				continue;
			}

			var fields = s.Split (new char[]{ ',' });
			if (fields.Length > 5) {
				if (fields [0] == level.id) {
					GameObject go = new GameObject ("LevelData");
					go.transform.SetParent (gameObject.transform, false);
					LevelData data = go.AddComponent<LevelData> ();
					int idx = 0;
					foreach (var item in fields) {
						switch (idx) {
						case 0:
							data.id = item;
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
						case 8:
							data.star1 = item;
							break;
						case 10:
							data.star2 = item;
							break;
						case 12:
							data.star3 = item;
							break;	

						}
						idx++;

					}
					if (data.area != null) {
						list.Add (data);
						Debug.Log ("Add:" + data.ToString ());
					} else {
						Destroy (go);
					}
				}

				textCount++;
			}
		}

		levelDatas = list.ToArray ();


	}

	/// <summary>
	/// Loads every row after the header with no field-count filter. A blank line splits to one
	/// field, leaves area null, and its object is destroyed. Star columns are not read.
	/// </summary>
	public void load (TextAsset pTxtAsset)
	{
		Debug.Log ("讀取關卡列表...");

		string[] txtContent = pTxtAsset.text.Split ('\n');
		int textCount = 0;
		List<LevelData> list = new List<LevelData> ();
		foreach (string s in txtContent) {
			if (textCount == 0) {
				textCount++;
				continue;
			}

			var fields = s.Split (new char[]{ ',' });
			GameObject go = new GameObject ("LevelData");
			go.transform.SetParent (gameObject.transform, false);
			LevelData data = go.AddComponent<LevelData> ();
			int idx = 0;

			foreach (var item in fields) {


				switch (idx) {
				case 0:

					data.id = item;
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
				Debug.Log ("Add:" + s);
			} else {
				Destroy (go);
			}
			textCount++;
		}

		levelDatas = list.ToArray ();


	}
}
