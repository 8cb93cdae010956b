using UnityEngine;

/// <summary>
/// The game's shared settings. The menu, every board script and SubmitScoreUI read and write these
/// static fields, which outlive scene loads. The starting values are those that the Next handlers
/// give a mode on entering it, on the default 4x4 board.
/// </summary>
public class RegularContent {
	
	public static bool _IsDefault = true;
	public static bool _IsUser = false;
	
	public static int row_NumberSelection = 4;
	public static int column_NumberSelection = 4;
	
	public static int level_clicked = 1;
	public static int targetScore_accordingTo_level = 40;
	public static int targetTime_accordingTo_Level = 30;
	public static int targetClicks_accordingTo_Level = 10;
	
	// The score of the level just passed, shown and posted by the submit board.
	public static int score_1_50;
	
	// Indexed by level number up to 50; 1 marks a passed level. A saved array keeps earlier progress.
	public static int[] LevelArray = PlayerPrefs.HasKey("LevelArray") ? PlayerPrefsX.GetIntArray("LevelArray") : new int[51];
}
