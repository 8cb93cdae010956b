/*
 * Starts the first scene with given saved prefs and checks what the first frame does: which scene
 * follows, the music volume and sound flag, and what a click on each button of the exit prompt
 * does.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FirstSceneTests
{
	/// <summary>
	/// A saved FirstTimeEntry moves the game on to the menu "test", while no prefs keeps "first";
	/// GameLogic stays findable in both cases.
	/// </summary>
	[Theory]
	[InlineData("FirstTimeEntry=1", "test")]
	[InlineData("", "first")]
	public void AReturningPlayerGoesOnToTheMenuAndTheObjectStays(string prefs, string scene)
	{
		Play.Start(Scenes.First, 1, prefs: prefs);
		Engine.Frame();

		Assert.Equal(scene, Engine.SceneName);
		Assert.NotNull(GameObject.Find("GameLogic"));
		Assert.Contains("[android] com.games.apps.main.MainPanelActivity.ctx.set_AppId(YOUR_APP_ID)", Play.Log);
	}

	[Theory]
	[InlineData("Sound=0", 0f, 0)]
	[InlineData("Sound=1", 0.7f, 1)]
	[InlineData("", 1f, 0)]
	public void MusicVolumeFollowsTheSoundSetting(string prefs, float volume, int sound)
	{
		// The static flag outlives Engine.Start, which does not reset it, so it is cleared to keep
		// one case from leaking into the next.
		gamelogic_engine._CkechSound = 0;
		Play.Start(Scenes.First, 1, prefs: prefs);
		Engine.Frame();

		Assert.Equal(volume, GameObject.Find("GameLogic").GetComponent<AudioSource>().volume);
		Assert.Equal(sound, gamelogic_engine._CkechSound);
	}

	/// <summary>
	/// The click is set before the frame so that GUI.Button in OnGUI sees it; y 400 and x 100, 400
	/// or 600 pick exit, rate us and back.
	/// </summary>
	static void ClickOnThePrompt(float x, float y)
	{
		Play.Start(Scenes.First, 1);
		gamelogic_engine.is_show_prompt = true;
		gamelogic_engine.is_active_menu = false;
		Engine.Click = new Vector3(x, y, 0);
		Engine.Frame();
	}

	[Fact]
	public void ExitClosesTheActivity()
	{
		ClickOnThePrompt(100, 400);
		Assert.True(Engine.Stopped);
		Assert.Equal("[android] com.games.apps.main.MainPanelActivity.ctx.exit_Activity()", Play.Log.Last());
	}

	[Fact]
	public void RateUsOpensTheStorePage()
	{
		ClickOnThePrompt(400, 400);
		Assert.False(Engine.Stopped);
		Assert.Equal("[browser] open https://play.google.com/store/apps/details?id=com.example.game", Play.Log.Last());
	}

	[Fact]
	public void BackHidesThePromptAndMarksTheMenuActive()
	{
		ClickOnThePrompt(600, 400);
		Assert.False(gamelogic_engine.is_show_prompt);
		Assert.True(gamelogic_engine.is_active_menu);
	}
}
