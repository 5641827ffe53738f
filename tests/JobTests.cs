/*
 * Drives the whole game through TestScene.play and Program.command, the typed commands a player
 * would give. The run goes from the title through area and level selection and mission info into
 * the game scene and its result. Each test starts the program afresh with nothing saved, then
 * reads scene names, UI texts, slider values, bundles and saved level data to check one job. Some
 * tests call the managers directly, as with changeEngry or setTime, to reach a state sooner than
 * play would.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestScene;

/// <summary>
/// A test for each job of the game, through the start program's scenes and typed commands.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Enters the second area's first level, the one with the boss.
	/// </summary>
	static readonly string[] bossLevel = { "press BtnStart", "press BtnSelect 2", "click LevelItem", "press BtnStart" };

	/// <summary>
	/// Runs one command and then requires the named scene to be current, so a wrong transition
	/// fails at the step that caused it.
	/// </summary>
	static void expect(string scene, string command)
	{
		Program.command(command);
		Assert.Equal(scene, EngineHost.sceneName);
	}

	static float bar(string name)
	{
		return find(name).GetComponent<Slider>().value;
	}

	[Fact]
	public void titleStartOpensTheAreasAndTheManagerOutlivesScenesWithOneCopy()
	{
		play();
		GameObject manager = find("Manager");
		expect("SelectScene", "press BtnStart");
		// Going back to the first scene and stepping one frame must still leave exactly one
		// Manager, the same object found at the title.
		EngineHost.loadScene(Scenes.first);
		EngineHost.step();
		Assert.Same(manager, Assert.Single(all("Manager")));
	}

	[Fact]
	public void areaSelectListsEachAreaSideBySideAndItsButtonOpensThatAreasLevels()
	{
		play("press BtnStart");
		List<GameObject> items = all("AreaItem");
		Assert.Equal(2, items.Count);
		Assert.True(items[1].transform.localPosition.x > items[0].transform.localPosition.x);
		expect("SelectMission", "press BtnSelect 2");
		// The chosen area's number is handed on in the SelectScene bundle.
		Assert.Equal(2, Bundle.getBundle("SelectScene").get<int>("SceneID"));
	}

	[Fact]
	public void levelSelectShowsTheAreasLevelsWithSavedStarsAndHandsTheClickedLevelOn()
	{
		play("press BtnStart");
		// Stars for level 3 are saved before area 2's list is built, so its item shows only the
		// first and third star.
		SelfManager.Instance.saveLevelResult(3, new[] { true, false, true }, 10, 0);
		expect("SelectMission", "press BtnSelect 2");
		Assert.Equal(new[] { "Deep", "Storm" }, all("Title").Select(go => go.GetComponent<Text>().text));
		Assert.Equal(new[] { "Star1", "Star3" }, starsShown());
		expect("SelectScene", "press BtnBack");
		Program.command("press BtnSelect 2");
		// Area 2 is chosen again after going back, and its second item hands level 4 on in the
		// SelectMission bundle.
		expect("MissionInfo", "click LevelItem 2");
		Assert.Equal("4", Bundle.getBundle("SelectMission").get<LevelData>("SelectMission").id);
	}

	[Fact]
	public void missionInfoShowsTheGoalOnTwoLinesAndItsButtonsLeadOn()
	{
		play("press BtnStart", "press BtnSelect", "click LevelItem");
		Assert.Equal("Catch 5 fish\nbefore the time runs out", text("Target"));
		expect("SelectFishUper", "press BtnFishUp");
		expect("MissionInfo", "press BtnBack");
		expect("SelectMission", "press BtnBack");
		Program.command("click LevelItem");
		expect("GameScene", "press BtnStart");
	}

	[Fact]
	public void gameStartsPlayingWithTheLevelsMissionStarGoalsClockAndBorners()
	{
		play(level1);
		Assert.Equal(GameManager.enumStatus.Playing, GameManager.Instance.status);
		Assert.Equal("Catch 5 fish:0/5\n", text("txtMission"));
		Assert.Equal(new[] { 1, 20, 40 }, Object.FindObjectOfType<StarMission>()._targets.Select(s => s.getValueNeed()));
		Assert.Equal(new[] { "Borner_1(1)", "Borner_2(2)" },
			EngineHost.sceneObjects().Where(go => go.GetComponent<FishBorner>() != null).Select(go => go.name));
		Program.command("wait 1");
		Assert.Equal("58", text("Time"));
	}

	[Fact]
	public void bornersSpawnTheirFishInTheirAreaAtOnceThenOnScheduleUpToTheirCap()
	{
		play(level1);
		boxAside();
		List<GameObject> small = all("SmallFish");
		Assert.Equal(3, small.Count);
		// Three small fish appear at once, each more than 3.4 from the centre on x or y.
		Assert.All(small, go => Assert.True(Mathf.Abs(go.transform.position.x) > 3.4f || Mathf.Abs(go.transform.position.y) > 3.4f));
		Program.command("wait 3");
		Assert.Equal(4, all("SmallFish").Count);
		Program.command("wait 6");
		// One more fish comes after 3 s and another after a further 6 s.
		Assert.Equal(5, all("SmallFish").Count);
		Assert.Empty(all("BigFish"));
		Program.command("wait 23");
		List<GameObject> big = all("BigFish");
		// Big fish come only after 32 s in all, two of them, both within 3.6 of the centre.
		Assert.Equal(2, big.Count);
		Assert.All(big, go => Assert.True(Mathf.Abs(go.transform.position.x) < 3.6f && Mathf.Abs(go.transform.position.y) < 3.6f));
	}

	[Fact]
	public void fishTurnOnlyWhilePlaying()
	{
		play(level1);
		boxAside();
		Transform fish = find("SmallFish").transform;
		Quaternion turn = fish.rotation;
		Program.command("wait 6");
		Assert.NotEqual(turn, fish.rotation);
		// With the game paused, the same six seconds leave the rotation unchanged.
		GameManager.Instance.status = GameManager.enumStatus.Pause;
		turn = fish.rotation;
		Program.command("wait 6");
		Assert.Equal(turn, fish.rotation);
	}

	[Fact]
	public void aSwingCatchesTheFishInReachAndTwoAtOnceAreACombo()
	{
		play(level1);
		boxAside();
		List<GameObject> fish = all("SmallFish");
		swingAt(fish[0], fish[1]);
		Program.command("wait 0.4");
		// Two fish under the sensor in one swing make a Combo object within 0.4 s.
		Assert.Single(all("Combo"));
		Program.command("wait 1.2");
		Assert.True(fish[0] == null && fish[1] == null);
		Assert.True(fish[2] != null);
		// At 1.6 s in all both catches are done: the third fish remains, the mission counts 2 of 5
		// and money reads 3.
		Assert.Equal("Catch 5 fish:2/5\n", text("txtMission"));
		Assert.Equal("3", text("Money"));
	}

	[Fact]
	public void anEmptyEnergyBarCostsAStickAndTheLastStickEndsTheGameWithTheTimeLeft()
	{
		play(level1);
		GameManager game = GameManager.Instance;
		game.changeEngry(-60);
		Assert.Equal(0.4f, bar("EngryBar"), 3);
		// Draining the last 40 empties the bar, which refills to 1 and leaves 4 sticks.
		game.changeEngry(-40);
		Assert.Equal(1f, bar("EngryBar"));
		Assert.Equal("4", text("Sticks"));
		for (int i = 0; i < 4; i++)
			game.changeEngry(-100);
		Assert.Equal("0", text("Sticks"));
		float left = game.timeNow;
		// The zero wait lets the scene change run, and the result carries the time left when the
		// last stick went.
		expect("GameResult", "wait 0");
		Assert.Equal(left, Bundle.getBundle("GameResult").get<float>("Time"));
	}

	[Fact]
	public void catchingTheLevelsFishCompletesItsMissionWithStarsForTheTimeLeft()
	{
		play(level1);
		boxAside();
		swingAt(all("SmallFish").ToArray());
		Program.command("wait 6.5");
		List<GameObject> rest = all("SmallFish");
		// Two fish were born in the 6.5 s, and with only 3 of 5 caught the level is still running.
		Assert.Equal(2, rest.Count);
		Assert.Equal("GameScene", EngineHost.sceneName);
		swingAt(rest.ToArray());
		// The last two catches complete the mission, and 1.6 s later the result shows a clear, all
		// three stars and 45 to 55 s left.
		expect("GameResult", "wait 1.6");
		Bundle result = Bundle.getBundle("GameResult");
		Assert.True(result.get<bool>("Clear"));
		Assert.Equal(new[] { true, true, true }, result.get<bool[]>("Star"));
		Assert.InRange(result.get<float>("Time"), 45, 55);

		play(level1);
		Object.Destroy(find("Mission"));
		Object.Destroy(find("StarMission"));
		// The zero wait lets the destruction of the old mission objects take effect before a
		// replacement table is loaded.
		Program.command("wait 0");
		MissionList.Instance.txtAsset = new TextAsset("id,area,time,set,title,target,mission,desc,star1\n"
			+ "1,1,60,1,Pond,T,Catch a fish:catch_fish:1,D,Clear the level:clear:1\n");
		MissionList.Instance.loadLevel(Bundle.getBundle("SelectMission").get<LevelData>("SelectMission"));
		MissionManager.Instance.inputCommand("catch_fish");
		// One catch completes the mission and meets the clear goal, so only the first star is won,
		// and the result bundle is written at once.
		Assert.Equal(new[] { true, false, false }, Bundle.getBundle("GameResult").get<bool[]>("Star"));
	}

	[Fact]
	public void bodyAndWeakPointHitsBringTheBossDownAndThirtyTapsBoxIt()
	{
		play(bossLevel);
		Assert.Single(all("BossHpBar"));
		Assert.Single(all("BossWeapon"));
		Fish boss = find("BossFish").GetComponent<Fish>();
		// The body under the sensor takes one HP; a weak point under it takes one more, the body
		// then lying within the wider catch sphere.
		void swing(bool atWeakPoint)
		{
			Vector3 camera = Camera.main.transform.position;
			Vector3 aim = atWeakPoint ? find("WeakPoint").transform.position : boss.transform.position;
			// Moves the boss so the aimed point lies under the camera on x and y, leaving its
			// depth as it was.
			boss.transform.position += new Vector3(camera.x - aim.x, camera.y - aim.y, 0);
			Program.command("swing");
			Program.command("wait 0.6");
		}
		swing(false);
		Assert.Equal(5, boss._HP);
		swing(true);
		// One body swing left 5 HP and a weak point swing takes two more, down to 3. The bar shows
		// 3 as 0.5, so the boss started at 6.
		Assert.Equal(3, boss._HP);
		Assert.Equal(0.5f, bar("BossHpBar"), 3);
		swing(false);
		swing(true);
		Assert.Equal(0, bar("BossHpBar"));
		Assert.Single(all("BossTip"));
		// At 0 HP a BossTip appears and the weak points are gone.
		Assert.Empty(all("WeakPoint"));
		for (int tap = 0; tap < 30; tap++)
			Program.command("tap BossFish");
		// Thirty taps on the downed boss earn 30 money, and 1.3 s later the result counts the
		// boss.
		Assert.Equal("30", text("Money"));
		expect("GameResult", "wait 1.3");
		Assert.StartsWith("Boss: 1\n", text("Result"));
	}

	[Fact]
	public void aPropComesAfterTwentySecondsAndTappingItStunsNearbyFishWhileTheBuffLastsInPlay()
	{
		play("press BtnStart", "press BtnSelect 2", "click LevelItem 2", "press BtnStart");
		Program.command("wait 19.9");
		Assert.Empty(all("Prop"));
		// The prop is still absent at 19.9 s and present by 20.1 s.
		Program.command("wait 0.2");
		GameObject prop = find("Prop");
		GameObject fish = find("SmallFish");
		fish.transform.position = new Vector3(prop.transform.position.x, prop.transform.position.y, 1);
		AutoMove move = fish.GetComponent<AutoMove>();
		Program.command("tap Prop");
		Assert.True(prop == null);
		Assert.False(move.enabled);
		GameManager.Instance.status = GameManager.enumStatus.Pause;
		Program.command("wait 6");
		// Six paused seconds do not use up the stun.
		Assert.False(move.enabled);
		GameManager.Instance.status = GameManager.enumStatus.Playing;
		Program.command("wait 5.1");
		Assert.True(move.enabled);
		// Within 5.1 s of play the fish moves again and its ParalysisBuff is gone.
		Assert.True(fish.GetComponent<ParalysisBuff>() == null);
	}

	[Fact]
	public void tiltPansTheCameraWithinItsAreaExceptDuringASwing()
	{
		play(level1);
		Transform camera = Camera.main.transform;
		Program.command("tilt 1 -1");
		Program.command("wait 2");
		// Two seconds of full tilt push the camera to (7, -7), the edge of its area.
		Assert.Equal((7f, -7f), (camera.position.x, camera.position.y));
		Program.command("tilt -0.5 0.04");
		Program.command("wait 0.2");
		// A tilt of -0.5 on x for 0.2 s brings x back by 1 to 6, while y stays at -7.
		Assert.Equal(6f, camera.position.x, 3);
		Assert.Equal(-7f, camera.position.y);
		Program.command("swing");
		Program.command("wait 0.3");
		// During a swing the camera does not follow the tilt, so x stays at 6.
		Assert.Equal(6f, camera.position.x, 3);
		Program.command("tilt 0 0");
	}

	[Fact]
	public void resultShowsCountsScoreTimeAndStarsAndItsButtonsLeadOn()
	{
		play(level1);
		swingAt(find("SmallFish"));
		Program.command("wait 1.6");
		GameManager.Instance.setTime(20);
		GameManager.Instance.onMissionComplete();
		expect("GameResult", "wait 0");
		// The score 21 is the one money from the catch plus the 20 s left.
		Assert.Equal("Small fish: 1\n\n額外行動\n\n\n獲得分數: 21", text("Result"));
		Assert.Equal("20s", text("Time"));
		Assert.Equal(new[] { "Star1", "Star2" }, starsShown());
		Assert.True(SelfManager.Instance.getPlayerLevelData(1).clear);
		foreach (var (button, scene) in new[] { ("BtnReplay", "GameScene"), ("BtnBack", "SelectMission"), ("BtnAreas", "SelectScene"), ("BtnFishUp", "SelectFishUper") })
		{
			// Each button is pressed from a freshly loaded result scene, so no press starts from
			// the scene an earlier one led to.
			EngineHost.loadScene("GameResult");
			expect(scene, "press " + button);
		}
	}

	[Fact]
	public void aClearedLevelsStarsAndTimeSurviveARestartAndAWeakerReplayLowersNothing()
	{
		play(level1);
		GameManager.Instance.setTime(45);
		GameManager.Instance.onMissionComplete();
		Program.command("wait 0");
		restart(level1);
		GameManager.Instance.setTime(10);
		GameManager.Instance.onMissionComplete();
		Program.command("wait 0");
		restart("press BtnStart", "press BtnSelect");
		// Two clears, first with 45 s left and then with 10 s, still show all three stars after a
		// restart, and the saved time stays at the better 45.
		Assert.Equal(new[] { "Star1", "Star2", "Star3" }, starsShown());
		Assert.Equal(45f, SelfManager.Instance.getPlayerLevelData(1).time);
	}

	[Fact]
	public void musicPlaysFromTheStartEffectsTakeTurnsAndThePanelTogglesMusicAndItself()
	{
		play();
		AudioSource[] sources = find("Manager").GetComponentsInChildren<AudioSource>();
		AudioSource music = sources[10];
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("bgm", music.clip.name);
		for (int i = 0; i <= 10; i++)
			SoundManager.Instance.playSe(new AudioClip("se" + i), null);
		// Eleven effects on ten sources go round in turn, so the eleventh, se10, replaces se0 on
		// the first source.
		Assert.Equal(new[] { "se10", "se1", "se2", "se3", "se4", "se5", "se6", "se7", "se8", "se9" }, sources.Take(10).Select(s => s.clip.name));
		Program.command("press BtnBgm");
		Assert.True(music.mute);
		Assert.Equal("bgm_off", find("BtnBgm").GetComponent<Image>().sprite.name);
		Program.command("press BtnBgm");
		Assert.False(music.mute);
		Assert.Equal("bgm_on", find("BtnBgm").GetComponent<Image>().sprite.name);
		Animator panel = find("ControlPanel").GetComponent<Animator>();
		Program.command("press BtnControl");
		Assert.True(panel.GetBool("isOpen"));
		Program.command("press BtnControl");
		Assert.False(panel.GetBool("isOpen"));
	}

	[Fact]
	public void texturesLoadByNameFromResourcesTexture()
	{
		string resources = Path.Combine(Path.GetTempPath(), "fishing-tests-resources");
		Directory.CreateDirectory(Path.Combine(resources, "Texture"));
		// An empty water.png in the Texture folder under a temporary resources path is enough for
		// the texture to load by its file name.
		File.WriteAllBytes(Path.Combine(resources, "Texture", "water.png"), new byte[0]);
		EngineHost.resourcesPath = resources;
		play();
		Assert.Equal("water", TextureManager.Instance.getTexture("water").name);
		Assert.Null(TextureManager.Instance.getTexture("sand"));
		Assert.Null(TextureManager.Instance.getSprite("water"));
		// Puts the path back for the tests that follow.
		EngineHost.resourcesPath = "Resources";
	}

	[Fact]
	public void theBossGameManagersEnergyBarAndMissionCompleteLeadToTheResult()
	{
		play(level1);
		var bossGame = new GameObject("BossGame").AddComponent<GameBossManager>();
		bossGame.engryBar = find("EngryBar").GetComponent<UISlider>();
		Program.command("wait 0.1");
		Assert.Equal(GameBossManager.enumStatus.Playing, bossGame.status);
		bossGame.changeEngry(-30);
		// Draining 30 leaves the bar at 0.7.
		Assert.Equal(0.7f, bar("EngryBar"), 3);
		bossGame.onMissionComplete();
		expect("GameResult", "wait 0");
	}
}
