using System;
using System.IO;
using System.Linq;
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;
using static TestScene;

public class LevelTablesTests
{
	static string table(string name)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", name));
	}

	[Fact]
	public void gameStartsPlayingFromTheShippedTablesAreasLevelsMissionsStarGoalsTimeAndSpawnSchedules()
	{
		string levels = table("Levels.csv");
		Res res = manager(levels);
		res.fishPrefab = new GameObject[3];
		Assert.Equal(new[] { 1, 2 }, res.scenes.Select(s => s.ID));
		Assert.Equal(new[] { "Pond", "Reef" }, res.scenes[0].levels.Select(l => l.title));
		Assert.Equal(new[] { "3", "4" }, res.scenes[1].levels.Select(l => l.id));

		new GameObject("txtMission").AddComponent<Text>();
		var listObj = new GameObject("MissionList");
		listObj.SetActive(false);
		var list = listObj.AddComponent<MissionList>();
		list.txtAsset = new TextAsset(levels);
		list.txtDetailAsset = new TextAsset(table("LevelDetails.csv"));
		listObj.SetActive(true);
		Bundle.create("SelectMission").put("SelectMission", res.scenes[0].levels[0]);
		var game = new GameObject("GameManager");
		game.SetActive(false);
		var gameManager = game.AddComponent<GameManager>();
		var txtTime = game.AddComponent<Text>();
		wire(gameManager, "txtTime", txtTime);
		game.SetActive(true);
		EngineHost.step();

		Assert.Equal(GameManager.enumStatus.Playing, gameManager.status);
		Assert.InRange(gameManager.timeNow, 59.9f, 60f);
		MissionTarget[] missions = UnityEngine.Object.FindObjectOfType<Mission>()._targets;
		Assert.Equal("Catch 5 fish", Assert.Single(missions).description);
		Assert.Equal(5, missions[0].getNumNeed());
		StarTarget[] stars = UnityEngine.Object.FindObjectOfType<StarMission>()._targets;
		Assert.Equal(new[] { 1, 20, 40 }, stars.Select(s => s.getValueNeed()));

		LevelDetailData first = list.levelDetails[0];
		Assert.Equal(2, list.levelDetails.Length);
		Assert.Equal(new object[] { 0f, 30f, "abcd", 3, 5, 3f, 1 },
			new object[] { first.start_time, first.end_time, first.area, first.start_num, first.max_num, first.update_time, first.once_num });
		Assert.Equal("Borner_2(2)", list.findFishBorner(first.next).name);

		EngineHost.run(1f);
		Assert.InRange(gameManager.timeNow, 58.9f, 59.0f);
		Assert.Equal("58", txtTime.text);
	}
}
