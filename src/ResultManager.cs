/*
 * Collects one level's tallies: catches per fish name, extra actions per name, and money. ToString
 * turns them into the result text. Fish add entries through addFish, GameManager adds money
 * through addMoney, and reset clears everything for a new run.
 */
using System.Collections.Generic;
using Org.Landator.DraveDor;
using UnityEngine;

public class ResultManager : Singleton<ResultManager> {
	Dictionary<string, int> tbFishResult;
	Dictionary<string, int> tbFishResultExtra;
	int money = 0;
	private void Awake()
	{
		tbFishResult = new Dictionary<string, int>();
		tbFishResultExtra = new Dictionary<string, int>();
	}

	public void reset()
	{
		tbFishResult.Clear();
		tbFishResultExtra.Clear();
		money = 0;
	}

	public void addMoney(int val)
	{
		money += val;
	}

	public void addFish(string fishName)
	{
		addFish(fishName, 1);
	}
	public void addFish(string fishName, int count)
	{
		// An existing entry is removed and re-added with the sum. For example, 2 plus 1 gives 3.
		if (tbFishResult.ContainsKey(fishName))
		{
			int valOld = 1;
			tbFishResult.TryGetValue(fishName, out valOld);
			tbFishResult.Remove(fishName);
			tbFishResult.Add(fishName, valOld + count);
		}
		else
		{
			tbFishResult.Add(fishName, count);
		}
	}

	public void addExtra(string name, int count)
	{
		if (tbFishResultExtra.ContainsKey(name))
		{
			int valOld = 1;
			tbFishResultExtra.TryGetValue(name, out valOld);
			tbFishResultExtra.Remove(name);
			tbFishResultExtra.Add(name, valOld + count);
		}
		else
		{
			tbFishResultExtra.Add(name, count);
		}
	}

	/// <summary>
	/// `new` hides object.ToString, so a call through an object reference returns the default text
	/// instead.
	/// </summary>
	public new string ToString()
	{
		string txt = string.Empty;
		foreach (KeyValuePair<string, int> pair in tbFishResult)
		{
			txt = txt + pair.Key + ": " + pair.Value + "\n";
		}
		txt += "\n額外行動\n";
		foreach (KeyValuePair<string, int> pair in tbFishResultExtra)
		{
			txt = txt + pair.Key + ": " + pair.Value + "\n";
		}
		// Needs the "GameResult" Bundle that GameManager fills on game over or mission complete.
		Bundle bdl = Bundle.getBundle("GameResult");
		float restTime = bdl.get<float>("Time");

		// The score is money plus the whole seconds left. The 0.0001 lifts float values just under
		// an integer, for example money 40 and 12.99995 s gives 53.
		txt = txt + "\n\n獲得分數: " + (money + Mathf.Floor(restTime + 0.0001f));
		return txt;
	}
}
