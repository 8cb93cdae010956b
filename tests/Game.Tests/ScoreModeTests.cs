/*
 * Drives the score-mode scene through Play on a board seeded with 1. Each test picks a cell by its
 * run length, taps it and waits a second. It then checks the score label, the board's sprites, or
 * the level marked in saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreModeTests
{
	[Fact]
	public void ARunScoresABubbleEachAndItsColumnsFallOneRow()
	{
		Play.Start("cubegameScore", 1);
		string[,] before = Play.Board();
		int row = 0, col = 0;
		// Row stays 0 until a cell fits, since r starts at 1, so it also ends both loops. The
		// bounds take the board as four by four. The cell must match its right neighbour but
		// neither the cell above nor the one below, so the run is horizontal.
		for (int r = 1; r < 4 && row == 0; r++)
			for (int c = 0; c < 3 && row == 0; c++)
				if (before[r, c] == before[r, c + 1] && before[r - 1, c] != before[r, c] && (r == 3 || before[r + 1, c] != before[r, c]))
				{
					row = r;
					col = c;
				}
		Assert.NotEqual(0, row);
		int run = Play.Run(before, row, col);

		Play.Tap(row + "_" + col);
		Engine.Wait(1);

		Assert.Equal(run.ToString(), Play.Label("ScoreLabel"));
		string[,] after = Play.Board();
		// Each column of the run shifts down one row from row 0 to the tapped row; for a tap on
		// row 2, after[1,c] is before[0,c] and after[2,c] is before[1,c].
		for (int c = col; c < 4 && before[row, c] == before[row, col]; c++)
			for (int r = 1; r <= row; r++)
				Assert.Equal(before[r - 1, c], after[r, c]);
		Assert.All(after.Cast<string>(), sprite => Assert.StartsWith("boubble_", sprite));
	}

	[Fact]
	public void ALoneBubbleScoresNothingAndStays()
	{
		Play.Start("cubegameScore", 1);
		string lone = Play.Cell(run => run == 1);
		string[,] before = Play.Board();

		Play.Tap(lone);
		Engine.Wait(1);

		Assert.Equal("0", Play.Label("ScoreLabel"));
		Assert.Equal(before, Play.Board());
	}

	[Fact]
	public void APassWithoutANewBestShowsTheLevelCompletePromptAndSavesTheLevel()
	{
		// A stored best of 1000 keeps a short run from setting a new best, and target 2 lets any
		// run of two or more pass.
		Play.Start("cubegameScore", 3, target: 2, prefs: "Old_Score=1000");
		Play.Tap(Play.Cell(run => run >= 2));
		Engine.Wait(1);

		Assert.True(Play.Shown("LevelCompletionSprite"));
		Assert.False(Play.Shown("Panel - SubmitBoard"));
		Assert.Equal(1, PlayerPrefsX.GetIntArray("LevelArray")[3]);
	}
}
