/*
 * Drives each board mode through Play and Engine frames, checking time and click limits that fail
 * or pass a level, taps ignored while paused, regenerating or animating, Next after a mode's last
 * level, and the menu buttons on prompts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests
{
	[Fact]
	public void TimeRunningOutBelowTheTargetFailsAndReplayPutsTheTimeBack()
	{
		// With two seconds, Wait(1) runs 50 frames of 0.02 and the timer shows 1; a further 1.5
		// seconds runs past zero.
		Play.Start("cubegameTime", 11, time: 2);
		Engine.Wait(1);
		Assert.Equal("1", Play.Label("TimerLabel"));

		Engine.Wait(1.5f);
		Assert.True(Play.Shown("LevelFailedSprite"));
		// Failing freezes time at scale 0, which also holds WaitForSeconds; replay must restore
		// both the timer and the scale.
		Assert.Equal(0f, Time.timeScale);

		Play.Send("Button_Replay_failed_Time");
		Assert.Equal("2", Play.Label("TimerLabel"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimeRunningOutAtTheTargetPassesTheLevel()
	{
		// A target of 0 is already met by the starting score of 0, so running out of time passes
		// the level.
		Play.Start("cubegameTime", 11, target: 0, time: 1);
		Engine.Wait(1.5f);
		Assert.True(Play.Shown("LevelCompletionSprite"));
		Assert.False(Play.Shown("LevelFailedSprite"));
	}

	[Fact]
	public void ClicksSpentBelowTheTargetFail()
	{
		Play.Start("cubegameClicks", 21, clicks: 2);
		// A tap on a lone tile still spends a click: with 2 clicks the label reads 1, the second
		// tap fails the level, and a third leaves the label at 0.
		string lone = Play.Cell(run => run == 1);
		Play.Tap(lone);
		Engine.Wait(1);
		Assert.Equal("1", Play.Label("ClicksLabel"));
		Assert.False(Play.Shown("LevelFailedSprite"));

		Play.Tap(lone);
		Engine.Wait(1);
		Assert.True(Play.Shown("LevelFailedSprite"));

		Play.Tap(lone);
		Engine.Wait(1);
		Assert.Equal("0", Play.Label("ClicksLabel"));
	}

	[Fact]
	public void ALastClickOnALoneTileWinsOnceTheTargetIsReached()
	{
		// The first tap, on a run of two or more, does not end the level; the second, the last
		// click, shows the submit board even on a lone tile, since the target is reached.
		Play.Start("cubegameClicks", 21, target: 2, clicks: 2);
		Play.Tap(Play.Cell(run => run >= 2));
		Engine.Wait(1);
		Assert.False(Play.Shown("Panel - SubmitBoard"));

		Play.Tap(Play.Cell(run => run == 1));
		Engine.Wait(1);
		Assert.True(Play.Shown("Panel - SubmitBoard"));
	}

	[Theory]
	[InlineData("cubegameScore")]
	[InlineData("cubegameClicks")]
	public void ATapWhileTheBoardRegeneratesChangesNothing(string scene)
	{
		// With this seed the first pair's move leaves no pair, so the board regenerates. Each run
		// records the board and labels frame by frame, one with a tap during the regeneration.
		string[][] frames = new string[2][];
		for (int run = 0; run < 2; run++)
		{
			Play.Start(scene, 1, seed: 191);
			Play.Tap(Play.Cell(count => count >= 2));
			// Frames run until every cell shows an "ani_" sprite, up to 50.
			for (int frame = 0; frame < 50 && !Play.Board().Cast<string>().All(sprite => sprite.StartsWith("ani_")); frame++)
				Engine.Frame();
			Assert.All(Play.Board().Cast<string>(), sprite => Assert.StartsWith("ani_", sprite));
			// In run 1 the tap replaces the plain frame of run 0, so both runs record from the
			// same frame and equal records show that the tap changed nothing.
			if (run == 1)
				Play.Tap("0_0");
			else
				Engine.Frame();
			frames[run] = Enumerable.Range(0, 40).Select(frame =>
			{
				Engine.Frame();
				return string.Join(" ", Play.Board().Cast<string>()) + " " + Play.Label("ScoreLabel") + " " + (scene == "cubegameClicks" ? Play.Label("ClicksLabel") : "");
			}).ToArray();
		}
		Assert.Equal(frames[0], frames[1]);
	}

	[Theory]
	[InlineData("cubegameClicks", 21)]
	[InlineData("cubegame", 36)]
	public void TheLastClicksMatchCountsAndEscapeThenClosesTheSubmitBoard(string scene, int level)
	{
		// One click on a run of two or more reaches the target of 2 with the last click, so the
		// level passes rather than fails.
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

	[Fact]
	public void ATapInTest_ScWhileItsMoveAnimatesIsIgnored()
	{
		Play.Start("cubegameScore", 1, scoreScript: typeof(test_Sc));
		string pair = Play.Cell(run => run >= 2);
		// The score after the moves must equal this run's size, so the second tap, made while the
		// first move animates, adds nothing.
		int run = Play.Run(Play.Board(), int.Parse(pair.Split('_')[0]), int.Parse(pair.Split('_')[1]));

		Play.Tap(pair);
		Play.Tap(pair);
		Engine.Wait(2);

		Assert.Equal(run.ToString(), Play.Label("ScoreLabel"));
	}

	/// <summary>
	/// The score scene's prompt is named "PausePromptSprit", as Scenes builds it.
	/// </summary>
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

		// The tap during the pause leaves the board and score unchanged; the same tap after resume
		// scores.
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
		// Each level is the last of its mode (10, 20 or 35); Next loads the next mode, whose
		// labels show the level plus one, target 40 and a limit of 30 seconds or 10 clicks rather
		// than the values given here.
		Play.Start(scene, level, target: 400, time: 40, clicks: 50);
		Play.Send(next);

		Assert.Equal(nextScene, Engine.SceneName);
		Assert.Equal((level + 1).ToString(), Play.Label("LevelLabel"));
		Assert.Equal("40", Play.Label("TargetScoreLabel"));
		Assert.Equal(value, Play.Label(limit));
	}

	[Theory]
	[InlineData("cubegameScore", "Button_Menu_failed")]
	[InlineData("cubegameTime", "Button_Menu_failed")]
	[InlineData("cubegameTime", "Button_Menu_Pause")]
	[InlineData("cubegameClicks", "Button_Menu_failed")]
	[InlineData("cubegame", "Button_Menu_failed")]
	public void MenuOnAPromptLoadsTheMenuUnfrozen(string scene, string menu)
	{
		// From the pause prompt or the failed prompt, the menu button loads "test" with the time
		// scale back at 1.
		Play.Start(scene, 1);
		Play.Send("Button_Pause");
		Play.Send(menu);
		Assert.Equal("test", Engine.SceneName);
		Assert.Equal(1f, Time.timeScale);
	}
}
