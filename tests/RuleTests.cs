/*
 * Checks the rules beneath the jobs with small hand-made tables and direct calls rather than whole
 * play-throughs. Some tests still start a level first so that the managers exist.
 */
using System.Linq;
using Org.Landator.DraveDor;
using UnityEngine;
using Xunit;
using static TestScene;

/// <summary>
/// The rules the jobs rest on: the table parsers, the borner's next row, missions, the kept best
/// result and the result's counts and score.
/// </summary>
public class RuleTests
{
	[Fact]
	public void theLevelTableSkipsItsHeaderAndShortOrBlankRowsAndGroupsLevelsByArea()
	{
		// The row 9,1,60 is too short and the empty line is blank, so both are skipped. Areas come
		// out in first-seen order, with area 1 holding levels 1 and 3.
		Res res = manager("id,area,time,set,title,target,mission,desc\n"
			+ "1,1,60,1,Pond,T,M,D\n9,1,60\n\n2,2,90,2,Deep,T,M,D\n3,1,60,3,Reef,T,M,D\n");
		Assert.Equal(new[] { "1", "2", "3" }, res.levelDatas.Select(l => l.id));
		Assert.Equal(new[] { 1, 2 }, res.scenes.Select(s => s.ID));
		Assert.Equal(new[] { "Pond", "Reef" }, res.scenes[0].levels.Select(l => l.title));
		MissionList list = new GameObject("List").AddComponent<MissionList>();
		list.load(new TextAsset("id,area,time,set,title,target,mission,desc\n1,1,60,1,Pond,T,M,D\n"));
		LevelData level = list.levelDatas[0];
		Assert.Equal(("Pond", "T", "M", "D"), (level.title, level.target, level.mission, level.desc));
	}

	[Fact]
	public void detailRowsOfTheLevelsSetMakeBornersAndABornerTakesItsNextRowWhenItsWindowEnds()
	{
		play(level1);
		boxAside();
		MissionList list = MissionList.Instance;
		list.txtDetailAsset = new TextAsset("sn,set_id,fish_id,start_time,end_time,area,start_num,max_num,update_time,once_num,next\n"
			+ "7,1,1,0,1,abcd,1,1,0.5,1,8\n8,1,1,2,5,e,0,3,0.5,1,0\n9,2,1,0,0,e,5,5,1,1,0\n10,1,1,0\n\n");
		list.loadLevelDetails(Bundle.getBundle("SelectMission").get<LevelData>("SelectMission"));
		// Only complete rows of set 1 are kept: row 9 belongs to set 2 and row 10 is short.
		Assert.Equal(new[] { "7", "8" }, list.levelDetails.Select(d => d.sn));
		Transform borner = list.findFishBorner("7").transform;
		Program.command("wait 1.5");
		Assert.Equal(1, borner.childCount);
		Program.command("wait 3");
		// Borner 7 makes one fish in its window up to 1 s, then takes row 8, whose window from 2
		// to 5 s brings it to its cap of 3.
		Assert.Equal(3, borner.childCount);
	}

	[Fact]
	public void missionsCountTheirCommandsAndCompleteOnlyOnceEveryTargetIsDone()
	{
		play("press BtnStart", "press BtnSelect", "click LevelItem 2", "press BtnStart");
		for (int i = 0; i < 7; i++)
			Assert.False(MissionManager.Instance.inputCommand("catch_fish"));
		// The catches count past the target, to 7 of 6, without completing, because the combo
		// target is still open.
		Assert.Equal("Catch 6 fish:7/6\nTwo in one swing:0/1\n", text("txtMission"));
		Program.command("wait 0");
		Assert.Equal("GameScene", EngineHost.sceneName);
		// The combo is the last open target, so inputCommand returns true and the next frame shows
		// the result.
		Assert.True(MissionManager.Instance.inputCommand("combo_2"));
		Program.command("wait 0");
		Assert.Equal("GameResult", EngineHost.sceneName);
	}

	[Fact]
	public void aSavedLevelKeepsEveryStarEverWonAndOnlyItsBestTimeAndMoney()
	{
		play();
		SelfManager self = SelfManager.Instance;
		self.saveLevelResult(2, new[] { true, false, false }, 30, 10);
		self.saveLevelResult(2, new[] { false, false, true }, 20, 5);
		PlayerLevelData data = self.getPlayerLevelData(2);
		Assert.Equal(new[] { true, false, true }, data.star);
		Assert.Equal((30f, 10), (data.time, data.money));
		self.saveLevelResult(2, new bool[3], 40, 12);
		// Stars are merged across saves. Time and money of 20 and 5 fall short of 30 and 10 and
		// are dropped, while 40 and 12 replace them, as the data object read earlier shows.
		Assert.Equal((40f, 12), (data.time, data.money));
	}

	[Fact]
	public void theResultAddsUpFishAndExtrasAndScoresMoneyPlusWholeSecondsLeft()
	{
		play();
		ResultManager result = ResultManager.Instance;
		result.addFish("Carp");
		result.addFish("Carp", 2);
		result.addFish("Eel");
		result.addExtra("Combo", 1);
		result.addExtra("Combo", 2);
		result.addMoney(7);
		Bundle.create("GameResult").put<float>("Time", 12.99999f);
		// Money 7 and the 12.99999 s left count as 7 + 13 = 20. After reset the lists and money
		// are empty and the score is the 13 alone.
		Assert.Equal("Carp: 3\nEel: 1\n\n額外行動\nCombo: 3\n\n\n獲得分數: 20", result.ToString());
		result.reset();
		Assert.Equal("\n額外行動\n\n\n獲得分數: 13", result.ToString());
	}
}
