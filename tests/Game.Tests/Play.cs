using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the player does, on a fresh prefs file, and reads what it shows.</summary>
static class Play
{
	public static readonly List<string> Log = new List<string>();

	public static void Start(string scene, int level, int target = 40, int time = 30, int clicks = 10, int seed = 1, string prefs = "", System.Type scoreScript = null)
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "GameTests.prefs");
		File.WriteAllText(PlayerPrefs.FilePath, prefs);
		PlayerPrefs.Reload();
		RegularContent.level_clicked = level;
		RegularContent.targetScore_accordingTo_level = target;
		RegularContent.targetTime_accordingTo_Level = time;
		RegularContent.targetClicks_accordingTo_Level = clicks;
		RegularContent.LevelArray = new int[51];
		Scenes.ScoreScript = scoreScript ?? typeof(test_Score);
		Log.Clear();
		Engine.Log = Log.Add;
		UnityEngine.Random.InitState(seed);
		Engine.Start(scene);
		Engine.Frame();
	}

	public static void Tap(string name)
	{
		Engine.Queue(() => GameObject.Find(name).SendMessage("OnClick"));
		Engine.Frame();
	}

	public static void Key()
	{
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
	}

	public static void Send(string message)
	{
		Engine.Queue(() => GameObject.Find("UI Root").SendMessage(message));
		Engine.Frame();
	}

	public static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>The board's sprite names, [row, column].</summary>
	public static string[,] Board()
	{
		int rows = RegularContent.row_NumberSelection, cols = RegularContent.column_NumberSelection;
		string[,] board = new string[rows, cols];
		for (int r = 0; r < rows; r++)
			for (int c = 0; c < cols; c++)
				board[r, c] = GameObject.Find(r + "_" + c).GetComponent<UISprite>().spriteName;
		return board;
	}

	/// <summary>The tapped cell and its straight runs of the same colour in the four directions.</summary>
	public static int Run(string[,] board, int row, int col)
	{
		int count = 1;
		foreach (int[] step in new[] { new[] { 0, 1 }, new[] { 0, -1 }, new[] { 1, 0 }, new[] { -1, 0 } })
			for (int r = row + step[0], c = col + step[1]; r >= 0 && c >= 0 && r < board.GetLength(0) && c < board.GetLength(1) && board[r, c] == board[row, col]; r += step[0], c += step[1])
				count++;
		return count;
	}

	/// <summary>The first cell for which test(run length) holds, as "row_col", or null.</summary>
	public static string Cell(System.Func<int, bool> test)
	{
		string[,] board = Board();
		for (int r = 0; r < board.GetLength(0); r++)
			for (int c = 0; c < board.GetLength(1); c++)
				if (test(Run(board, r, c))) return r + "_" + c;
		return null;
	}
}
