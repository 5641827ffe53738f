/*
 * Checks two shared helpers: named bundles that carry values between scenes, and the singleton
 * lookup of ResultManager.
 */
using Org.Landator.DraveDor;
using UnityEngine;
using Xunit;

public class OwnClassesTests
{
	[Fact]
	public void bundleGivesBackWhatWasPutAndTheDefaultForAMissingKey()
	{
		Bundle.create("GameResult").put<float>("Time", 12.5f);
		Bundle bundle = Bundle.getBundle("GameResult");
		Assert.Equal(12.5f, bundle.get<float>("Time"));
		Assert.False(bundle.get<bool>("Clear"));
		Assert.Null(bundle.get<bool[]>("Star"));

		// Creating a bundle of the same name again starts it empty, so the time reads as 0.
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
		// Once the first object is destroyed and a frame has run, Instance finds the second.
		Assert.Same(second, ResultManager.Instance);
	}
}
