using System.IO;
using UnityEngine;
using Xunit;

public class StartProgramTests
{
	[Fact]
	public void typedCommandsGoFromTheTitleThroughALevelToTheResult()
	{
		EngineHost.playerPrefsPath = Path.Combine(Path.GetTempPath(), "start-program-test.playerprefs");
		File.Delete(EngineHost.playerPrefsPath);
		TestScene.resetRes();
		Program.start();
		foreach (string line in new[] { "press BtnStart", "press BtnSelect", "click LevelItem", "press BtnStart" })
			Program.command(line);
		Assert.Equal("GameScene", EngineHost.sceneName);
		Program.command("wait 61");
		Assert.Equal("GameResult", EngineHost.sceneName);
	}
}
