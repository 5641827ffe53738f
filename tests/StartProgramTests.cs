/*
 * Plays level 1 by typed commands until its 60 s clock runs out, then checks the result: no time
 * left, no stars and the level not cleared.
 */
using Org.Landator.DraveDor;
using UnityEngine;
using Xunit;
using static TestScene;

public class StartProgramTests
{
	[Fact]
	public void typedCommandsGoFromTheTitleThroughALevelToTheResultWhenTheTimeRunsOut()
	{
		play(level1);
		Assert.Equal("GameScene", EngineHost.sceneName);
		Program.command("wait 61");
		Assert.Equal("GameResult", EngineHost.sceneName);
		Assert.Equal(0f, Bundle.getBundle("GameResult").get<float>("Time"));
		Assert.Equal("0s", text("Time"));
		Assert.Empty(starsShown());
		Assert.False(SelfManager.Instance.getPlayerLevelData(1).clear);
	}
}
