using DG.Tweening;
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;
using static TestScene;

// The engine stand-in is one process-wide world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineSceneTests
{
	[Fact]
	public void enemyFollowingItsPathIntoTheBoxIsRecycled()
	{
		EngineHost.reset();
		var box = new GameObject("Box");
		box.transform.position = new Vector3(5, 0, 0);
		box.AddComponent<Collider>().isTrigger = true;
		box.AddComponent<BoxRecycleSensor>();

		var fish = new GameObject("Fish");
		fish.SetActive(false);
		fish.tag = "Enemy";
		fish.AddComponent<Collider>().radius = 0.2f;
		var path = fish.AddComponent<PathData>();
		path.Points = new[] { new Vector3(2, 0, 0), new Vector3(5, 0, 0) };
		path.PathType = PathType.Linear;
		fish.AddComponent<TestDopath>();
		fish.SetActive(true);

		EngineHost.run(1f);
		Assert.True(fish != null);
		Assert.InRange(fish.transform.position.x, 1f, 4f);

		EngineHost.run(1.1f);
		Assert.True(fish == null);
		Assert.True(box != null);
	}

	[Fact]
	public void caughtFishFliesToTheBoxAndIsCountedWhenItsTweenCompletes()
	{
		Res res = manager("id,area,time,set,title,target,mission,desc");
		res.se.seWater = new AudioClip("water");

		var camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var box = new GameObject("Box");
		box.transform.position = new Vector3(4, 2, 0);
		new GameObject("txtMission").AddComponent<Text>();

		// The level set-up in GameManager.Start is not part of this catch, so it stays disabled.
		var game = new GameObject("GameManager");
		game.SetActive(false);
		var gameManager = game.AddComponent<GameManager>();
		gameManager.enabled = false;
		gameManager.engryBar = game.AddComponent<UISlider>();
		game.AddComponent<Slider>();
		var txtMoney = game.AddComponent<Text>();
		wire(gameManager, "txtMoney", txtMoney);
		wire(gameManager, "aniTime", game.AddComponent<Animator>());
		var mission = game.AddComponent<Mission>();
		var target = game.AddComponent<MissionTarget>();
		target.setCommand("catch_fish");
		target.setNumNeed(2);
		mission._targets = new[] { target };
		game.AddComponent<MissionManager>();
		game.SetActive(true);
		mission.init();

		var fishObj = new GameObject("Fish");
		fishObj.SetActive(false);
		fishObj.tag = "Enemy";
		fishObj.AddComponent<Collider>();
		fishObj.AddComponent<Rigidbody>();
		var fish = fishObj.AddComponent<Fish>();
		fish.autoMove = fishObj.AddComponent<AutoMove>();
		wire(fish, "ani", fishObj.AddComponent<Animator>());
		wire(fish, "_fishName", "Carp");
		wire(fish, "_money", 7);
		fish._HP = 1;
		fishObj.SetActive(true);

		EngineHost.step();
		fish.upFish();
		EngineHost.run(0.5f);
		Assert.True(fishObj != null);
		Assert.True(fishObj.GetComponent<AutoMove>() == null);
		Assert.InRange(fishObj.transform.position.x, 1f, 3.9f);

		EngineHost.run(0.8f);
		Assert.True(fishObj == null);
		Assert.Equal(1, target.getNowCount());
		Assert.Equal("7", txtMoney.text);
		Bundle.create("GameResult").put<float>("Time", 0);
		Assert.StartsWith("Carp: 1\n", ResultManager.Instance.ToString());
	}
}
