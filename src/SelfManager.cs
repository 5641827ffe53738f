/*
 * Keeps the player's save record as JSON in PlayerPrefs under "PlayerSaveData", loaded once in
 * Awake. saveLevelResult merges a finished level into that level's stored best and writes the
 * whole record back. getPlayerLevelData returns the matching entry, appending a new one when none
 * exists. That new entry is persisted on the next save.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class SelfManager : Singleton<SelfManager> {

	PlayerSaveData dataPlayer;

	SafeInt money;

	public void setNowMoney(int val)
	{
		money.setVal(val);
	}
	public int getNowMoney()
	{
		return money.getVal();
	}

	public int getLastLvId()
	{
		return dataPlayer.lastLevel;
	}
	// others
	void creatFirstData()
	{
		Debug.Log("CreatFirst");
		dataPlayer = new PlayerSaveData();
		dataPlayer.lvDatas = new List<PlayerLevelData>();
	}


	void Awake()
	{
		load();
	}

	public void saveLevelResult(int id, bool[] star, float time, int money)
	{
		// May create the entry, so the first result for a level still gets saved.
		var data = getPlayerLevelData(id);
		for (int i = 0; i < 3; ++i)
		{
			// Stars are OR-merged, so a star once earned stays earned. Both arrays need at least
			// three entries.
			data.star[i] = star[i] || data.star[i];
		}
		data.clear = true;
		// Keeps the larger remaining time and the larger money, so only better results overwrite
		// stored ones.
		if (time > data.time)
		{
			data.time = time;
		}
		if (money > data.money)
		{
			data.money = money;
		}
		save();
	}

	public PlayerLevelData getPlayerLevelData(int levelID)
	{
		foreach (PlayerLevelData data in dataPlayer.lvDatas)
		{
			if (data.id == levelID)
			{
				return data;
			}
		}
		var newData = new PlayerLevelData(levelID);
		dataPlayer.lvDatas.Add(newData);
		return newData;
	}
	// LOAD FILE

	void load()
	{
		var json = PlayerPrefs.GetString("PlayerSaveData", string.Empty);
		Debug.Log("JSONSTR = " + json + (json.Equals(string.Empty)));
		dataPlayer = JsonConvert.DeserializeObject<PlayerSaveData>(json);
		// With nothing stored yet, a fresh record with an empty level list is created.
		if (json.Equals(string.Empty))
		{
			creatFirstData();
		}
	}

	void save()
	{
		PlayerPrefs.SetString("PlayerSaveData", JsonConvert.SerializeObject(dataPlayer));
		PlayerPrefs.Save();
	}
}


class PlayerSaveData
{
	public int money;
	public List<PlayerLevelData> lvDatas;
	public int lastLevel;
}
