using DG.Tweening;
using Org.Landator.DraveDor;
using UnityEngine;
using UnityEngine.EventSystems;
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
		// Components added while the fish is inactive only wake when it is activated, which
		// happens after the path points are set.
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
		// After one second the fish is on its way from x 2 toward the box at x 5 and has not yet
		// been recycled.
		Assert.InRange(fish.transform.position.x, 1f, 4f);

		EngineHost.run(1.1f);
		// By 2.1 s in all it has reached the box and been destroyed, while the box itself stays.
		Assert.True(fish == null);
		Assert.True(box != null);
	}

	[Fact]
	public void effectsRemoveThemselvesWhenDoneRotateAndScrollOrSwapTheWaterTexture()
	{
		EngineHost.reset();
		var shuriken = new GameObject("Shuriken");
		shuriken.AddComponent<ParticleSystem>();
		shuriken.AddComponent<CFX_AutoDestructShuriken>();
		var reused = new GameObject("Reused");
		reused.AddComponent<ParticleSystem>();
		reused.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		var burst = new GameObject("Burst");
		wire(burst.AddComponent<ParticleSystemAutoDestroy>(), "ps", burst.AddComponent<ParticleSystem>());
		var holder = new GameObject("Holder");
		var child = new GameObject("Child");
		child.transform.SetParent(holder.transform, false);
		holder.AddComponent<CFX_AutodestructWhenNoChildren>();
		var rotor = new GameObject("Rotor");
		rotor.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 0, 90);
		var water = new GameObject("Water");
		Material material = water.AddComponent<Renderer>().material;
		water.AddComponent<WaterMove>();
		var changer = new GameObject("Changer").AddComponent<TestWaterChange>();
		wire(changer, "waterObj", water);
		var sand = new Texture("sand");
		wire(changer, "textures", new[] { null, sand });

		EngineHost.run(0.9f);
		Assert.True(shuriken != null && burst != null && holder != null);
		// Removing the holder's only child lets the holder destroy itself within the next 0.7 s.
		Object.Destroy(child);
		EngineHost.pressGuiButton("sand");
		EngineHost.run(0.7f);
		Assert.True(shuriken == null && burst == null && holder == null);
		Assert.True(reused != null && !reused.activeSelf);
		// The rotor turns 90 degrees a second about z for 0.9 + 0.7 = 1.6 s, which is 144 degrees
		// in all and carries the up vector to x = -sin 144°.
		Assert.Equal(-(float)System.Math.Sin(144 * System.Math.PI / 180), (rotor.transform.rotation * Vector3.up).x, 3);
		Assert.Equal(0.0016f, material.GetTextureOffset("_MainTex").x, 5);
		Assert.Equal(0.0016f, material.GetTextureOffset("_WiggleTex").y, 5);
		Assert.Equal(0.024f, material.GetFloat("_X"), 4);
		Assert.Same(sand, material.GetTexture("_MainTex"));
	}

	[Fact]
	public void anObjectsOneHelperListenerForwardsItsEventAndTheSliderTakesItsValue()
	{
		EngineHost.reset();
		var go = new GameObject("Panel", typeof(RectTransform));
		int clicks = 0;
		UIClickEventListener.Get(go).onClick = e => clicks++;
		// Get hands back the listener already on the object, so this assignment replaces the first
		// handler and one click adds 10, not 11.
		UIClickEventListener.Get(go).onClick = e => clicks += 10;
		EngineHost.send<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData()));
		Assert.Equal(10, clicks);
		go.AddComponent<Slider>();
		go.AddComponent<UISlider>().SetValue(0.25f);
		Assert.Equal(0.25f, go.GetComponent<Slider>().value);
		// The arguments (0, 1, 1, 0) give anchorMin (0, 0) and anchorMax (1, 1), as the assertion
		// below shows.
		go.AddComponent<UIObject>().setAnchor(0, 1, 1, 0);
		var rect = go.GetComponent<RectTransform>();
		Assert.Equal((new Vector2(0, 0), new Vector2(1, 1)), (rect.anchorMin, rect.anchorMax));
	}
}
