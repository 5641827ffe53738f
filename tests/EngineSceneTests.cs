using DG.Tweening;
using UnityEngine;
using Xunit;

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
}
