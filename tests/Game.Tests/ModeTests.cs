using UnityEngine;
using Xunit;

public class ModeTests
{
	[Fact]
	public void TimeRunningOutBelowTheTargetFailsAndReplayPutsTheTimeBack()
	{
		Play.Start("cubegameTime", 11, time: 2);
		Engine.Wait(1);
		Assert.Equal("1", Play.Label("TimerLabel"));

		Engine.Wait(1.5f);
		Assert.True(Play.Shown("LevelFailedSprite"));
		Assert.Equal(0f, Time.timeScale);

		Play.Send("Button_Replay_failed_Time");
		Assert.Equal("2", Play.Label("TimerLabel"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimeRunningOutAtTheTargetPassesTheLevel()
	{
		Play.Start("cubegameTime", 11, target: 0, time: 1);
		Engine.Wait(1.5f);
		Assert.True(Play.Shown("LevelCompletionSprite"));
		Assert.False(Play.Shown("LevelFailedSprite"));
	}

	[Fact]
	public void ClicksSpentBelowTheTargetFail()
	{
		Play.Start("cubegameClicks", 21, clicks: 2);
		string lone = Play.Cell(run => run == 1);
		Play.Tap(lone);
		Engine.Wait(1);
		Assert.Equal("1", Play.Label("ClicksLabel"));
		Assert.False(Play.Shown("LevelFailedSprite"));

		Play.Tap(lone);
		Engine.Wait(1);
		Assert.True(Play.Shown("LevelFailedSprite"));
	}

	[Theory]
	[InlineData("cubegameClicks", 21)]
	[InlineData("cubegame", 36)]
	public void TheLastClicksMatchCountsAndEscapeThenClosesTheSubmitBoard(string scene, int level)
	{
		Play.Start(scene, level, target: 2, clicks: 1);
		Play.Tap(Play.Cell(run => run >= 2));
		Engine.Wait(1);
		Assert.True(Play.Shown("Panel - SubmitBoard"));
		Assert.False(Play.Shown("LevelFailedSprite"));

		Play.Key();
		Assert.False(Play.Shown("Panel - SubmitBoard"));
		Assert.False(Play.Shown("PausePromptSprite"));
	}

	[Fact]
	public void ALoneTapInTest_ScKeepsTheCellsColour()
	{
		Play.Start("cubegameScore", 1, scoreScript: typeof(test_Sc));
		string lone = Play.Cell(run => run == 1);
		string colour = GameObject.Find(lone).GetComponent<UISprite>().spriteName;

		Play.Tap(lone);
		Engine.Wait(1);

		Assert.Equal(colour, GameObject.Find(lone).GetComponent<UISprite>().spriteName);
		Assert.Equal("0", Play.Label("ScoreLabel"));
	}

	[Theory]
	[InlineData("cubegameScore", "PausePromptSprit")]
	[InlineData("cubegameTime", "PausePromptSprite")]
	[InlineData("cubegameClicks", "PausePromptSprite")]
	[InlineData("cubegame", "PausePromptSprite")]
	public void PauseLocksTapsAndResumeFreesThem(string scene, string prompt)
	{
		Play.Start(scene, 1);
		string pair = Play.Cell(run => run >= 2);
		Play.Send("Button_Pause");
		Assert.True(Play.Shown(prompt));
		string[,] before = Play.Board();

		Play.Tap(pair);
		Play.Send("Button_Resume");
		Engine.Wait(1);
		Assert.Equal(before, Play.Board());
		Assert.Equal("0", Play.Label("ScoreLabel"));

		Play.Tap(pair);
		Engine.Wait(1);
		Assert.NotEqual("0", Play.Label("ScoreLabel"));
	}

	[Theory]
	[InlineData("cubegameScore", 10, "Button_Next_Score", "cubegameTime", "TimerLabel", "30")]
	[InlineData("cubegameTime", 20, "Button_Next_Time", "cubegameClicks", "ClicksLabel", "10")]
	[InlineData("cubegameClicks", 35, "Button_Next_Clicks", "cubegame", "ClicksLabel", "10")]
	public void NextLeavesTheModeAfterItsLastLevel(string scene, int level, string next, string nextScene, string limit, string value)
	{
		Play.Start(scene, level, target: 400, time: 40, clicks: 50);
		Play.Send(next);

		Assert.Equal(nextScene, Engine.SceneName);
		Assert.Equal((level + 1).ToString(), Play.Label("LevelLabel"));
		Assert.Equal("40", Play.Label("TargetScoreLabel"));
		Assert.Equal(value, Play.Label(limit));
	}

	[Theory]
	[InlineData("cubegameScore")]
	[InlineData("cubegameTime")]
	[InlineData("cubegameClicks")]
	[InlineData("cubegame")]
	public void MenuOnTheFailedPromptLoadsTheMenu(string scene)
	{
		Play.Start(scene, 1);
		Play.Send("Button_Menu_failed");
		Assert.Equal("test", Engine.SceneName);
	}
}
