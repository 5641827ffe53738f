using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Scenes;
using static TestScene;

public class OwnClassesTests
{
	const string levels = "id,area,time,set,title,target,mission,desc,star1,,star2,,star3\n"
		+ "1,1,60,A,Pond,Fish,Catch 2:catch_fish:2,Easy,Clear:clear:1,,Quick:time:30,,Combo:combo_2:1\n"
		+ "2,2,90,B,River,Fish,Catch 3:catch_fish:3,Hard,Clear:clear:1,,,,\n";

	[Fact]
	public void bundleGivesBackWhatWasPutAndTheDefaultForAMissingKey()
	{
		Bundle.create("GameResult").put<float>("Time", 12.5f);
		Bundle bundle = Bundle.getBundle("GameResult");
		Assert.Equal(12.5f, bundle.get<float>("Time"));
		Assert.False(bundle.get<bool>("Clear"));
		Assert.Null(bundle.get<bool[]>("Star"));

		Bundle.create("GameResult");
		Assert.Equal(0f, Bundle.getBundle("GameResult").get<float>("Time"));
	}

	[Fact]
	public void singletonFindsTheNextObjectOnceItsOwnIsDestroyed()
	{
		EngineHost.reset();
		Assert.True(ResultManager.Instance == null);
		var first = new GameObject("First").AddComponent<ResultManager>();
		var second = new GameObject("Second").AddComponent<ResultManager>();
		Assert.Same(first, ResultManager.Instance);

		Object.Destroy(first.gameObject);
		EngineHost.step();
		Assert.Same(second, ResultManager.Instance);
	}

	[Fact]
	public void areaSceneOnStartListsItsAreasSideBySideAndTheButtonHandsTheAreaOn()
	{
		manager(levels);
		var item = new GameObject("AreaItem");
		item.SetActive(false);
		var button = new GameObject("BtnSelect");
		button.AddComponent<Button>();
		button.transform.SetParent(item.transform, false);
		EngineHost.makePrefab(item);
		var scroll = new GameObject("Scroll");
		scroll.AddComponent<ScrollRect>();
		var listRoot = new GameObject("List");
		listRoot.transform.SetParent(scroll.transform, false);
		listRoot.AddComponent<HorizontalLayout>();
		var sceneObj = new GameObject("SelectScene");
		sceneObj.SetActive(false);
		var scene = sceneObj.AddComponent<SelectScene>();
		wire(scene, "listRoot", listRoot);
		wire(scene, "listItem", item);
		sceneObj.SetActive(true);

		EngineHost.step();
		var items = EngineHost.sceneObjects().FindAll(go => go.transform.parent == listRoot.transform);
		Assert.Equal(2, items.Count);
		Assert.True(items[1].transform.localPosition.x > items[0].transform.localPosition.x);

		items[1].transform.FindChild("BtnSelect").GetComponent<Button>().onClick.Invoke();
		Assert.Equal(2, Bundle.getBundle("SelectScene").get<int>("SceneID"));
		EngineHost.step();
		Assert.Equal("SelectMission", EngineHost.sceneName);
	}

	[Fact]
	public void clickingALevelItemHandsThatLevelToMissionInfo()
	{
		manager(levels);
		Bundle.create("SelectScene").put("SceneID", 2);
		new GameObject("Self").AddComponent<SelfManager>();
		var item = new GameObject("LevelItem");
		item.SetActive(false);
		var levelButton = item.AddComponent<LevelButtonItem>();
		wire(levelButton, "txtTitle", item.AddComponent<Text>());
		wire(levelButton, "stars", new[] { new GameObject("Star1"), new GameObject("Star2"), new GameObject("Star3") });
		EngineHost.makePrefab(item);
		var levelRoot = new GameObject("Levels");
		var list = new GameObject("MissionList").AddComponent<MissionList>();
		var sceneObj = new GameObject("SelectMission");
		sceneObj.SetActive(false);
		var scene = sceneObj.AddComponent<SelectMission>();
		wire(scene, "list", list);
		wire(scene, "prefabUILevelItem", item);
		wire(scene, "UILevelRoot", levelRoot);
		sceneObj.SetActive(true);

		EngineHost.step();
		var shown = EngineHost.sceneObjects().FindAll(go => go.transform.parent == levelRoot.transform);
		Assert.Single(shown);
		Assert.Equal("River", shown[0].GetComponent<Text>().text);

		EngineHost.send<IPointerClickHandler>(shown[0], h => h.OnPointerClick(new PointerEventData()));
		Assert.Equal("2", Bundle.getBundle("SelectMission").get<LevelData>("SelectMission").id);
		Assert.Equal(2, list.getNowLvID());
		EngineHost.step();
		Assert.Equal("MissionInfo", EngineHost.sceneName);
	}

	[Fact]
	public void tappingAShockPropParalysesTheFishNearItAndUsesItUp()
	{
		Res res = manager(levels);
		res.se.seEngry = new AudioClip("engry");
		new GameObject("GameManager").AddComponent<GameManager>().enabled = false;
		new GameObject("PropManager").AddComponent<PropManager>().enabled = false;
		var effect = new GameObject("Shock");
		effect.SetActive(false);
		EngineHost.makePrefab(effect);
		var fish = new GameObject("Fish");
		fish.tag = "Enemy";
		fish.transform.position = new Vector3(1, 0, 0);
		fish.AddComponent<Collider>();
		fish.AddComponent<Rigidbody>();
		var autoMove = fish.AddComponent<AutoMove>();
		var prop = new GameObject("Prop");
		prop.SetActive(false);
		prop.AddComponent<Rigidbody2D>();
		wire(prop.AddComponent<PropElectricShock>(), "effectObj", effect);
		prop.SetActive(true);

		EngineHost.send<IPointerDownHandler>(prop, h => h.OnPointerDown(new PointerEventData()));
		Assert.NotNull(fish.GetComponent<ParalysisBuff>());
		Assert.False(autoMove.enabled);
		EngineHost.step();
		Assert.True(prop == null);
	}
}
