/*
 * Runs one level of a colour-matching board game. Start builds a rows-by-columns grid of clickable
 * cells from the static RegularContent settings, and each cell holds a random value from 1 to 4 in
 * arr that picks its sprite and tag. A click on a cell reaches itemClicked, which locks input,
 * spends one click, and collects the clicked cell plus the straight same-value runs in the four
 * directions into list_ToDestroy. Two chained coroutines play break and swap frames and release
 * the lock. Then itemClickedPartTwo drops or rerolls the affected cells and, when at least two
 * matched, scores one point per cell; if no two neighbours then match, the whole board is redrawn.
 * Update watches the one-second countdown and the click budget, then shows the score board or
 * completion prompt on a pass and the failure prompt otherwise, while button handlers pause,
 * resume, replay, advance or leave the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Threading;
 /// <summary>
 /// Board state lives in instance fields, while the settings shared across scenes live in
 /// RegularContent statics, which this class both reads and rewrites (timer, level, targets, board
 /// size).
 /// </summary>
 public class test1 : MonoBehaviour  {
	
	/// <summary>
	/// Names ("row_col") of the cells in the current match, with the clicked cell first; its count
	/// decides whether a tap scores (two or more) and by how much.
	/// </summary>
	List<string> list_ToDestroy = new List<string>();
	/// <summary>
	/// Grid panel offsets; row_x is picked from the column count and column_y from the row count by
	/// CheckRow_Column.
	/// </summary>
	float row_x = 113f;
	float column_y = -150f;
	/// <summary>
	/// Guard so the end-of-level outcome in Update runs once.
	/// </summary>
	bool isScoreToSubmit = true;
	
	GameObject object_GameScreenSprite;
	GameObject object_score_label;
	GameObject object_TargetScoreLabel;
    UILabel label_ScoreLabel;
	UILabel label_TargetScoreLabel;
	int score;
	int target_score;
	
	GameObject object_LevelLabel;
	UILabel label_LevelLabel;
	int level;
	
	GameObject object_ClicksLabel;
	UILabel label_ClicksLabel;
	
	GameObject object_LevelCompletionSprite;
	GameObject object_LevelFailedSprite;
	GameObject object_PausePromptSprite;
	GameObject object_Panel_SubmitBoard;
	
	/// <summary>
	/// Copied from RegularContent in Start to choose the board setup and cleared there after use.
	/// </summary>
	bool isDefaultClicked;
	bool isUserClicked;
	bool isTimerWorks;
	
	GameObject object_TimerLabel;
	UILabel label_TimerLabel;
	
	/// <summary>
	/// Set while a move, regeneration, pause or end prompt is in progress; itemClicked ignores taps
	/// while it is true.
	/// </summary>
	bool _isInputLocked;
	/// <summary>
	/// Lock state saved at pause and put back at resume.
	/// </summary>
	bool _isPauseCheck;
	
	int rowLength=0;
	int i=0;
	int colLength = 0;
	int j=0;
	/// <summary>
	/// Level time as it was when the scene started; the countdown decrements the static copy, so
	/// replay and next level use this saved value.
	/// </summary>
	int timervalue_36_50 =0;
	/// <summary>
	/// Clicks left; decremented for each accepted tap even when nothing matches, and the level ends
	/// when it reaches zero.
	/// </summary>
	int target_clicks_number =0;

	/// <summary>
	/// Cell objects indexed [row, col]; each is named "row_col" so GameObject.Find and the click
	/// handler can map back to indices.
	/// </summary>
	GameObject[,]  Button;
	public  GameObject UIRoot;
	public  GameObject UIGrid;
	
	int	int_Random=0;
	int row_ClickedCube=0;
	int col_ClickedCube=0;
	/// <summary>
	/// Cell values 1 to 4 (green, red, blue, yellow); this is the board model, and sprites and tags
	/// are kept in line with it.
	/// </summary>
	int[,] arr;
	/// <summary>
	/// Clicked coordinates saved by ConnectedCubes; the scans and column shifts move
	/// row_ClickedCube and col_ClickedCube and restore them from these.
	/// </summary>
	int row_original=0;
	int col_original = 0;
	
	/// <summary>
	/// Ends of the straight runs found from the clicked cell: top and bottom row in its column,
	/// left and right column in its row. Each equals the clicked coordinate when that direction has
	/// no match.
	/// </summary>
	int last_northUP_row_matched=0;
	int last_southDown_row_matched=0;
	int last_westLeft_col_matched=0;
	int last_eastRight_col_matched=0;
	
	
	string str;
	/// <summary>
	/// World positions captured in ArrayGenerator, indexed like Button.
	/// </summary>
	Vector3[,] ButtonPosition;
	GameObject PanelTransfom;
	
	 bool _isMatched_Right = false;
	 bool _isMatched_Left = false;
	 bool _isMatched_Up = false;
	 bool _isMatched_Down = false;
	 /// <summary>
	 /// Equal adjacent pairs found by None_Match_Condition; each pair is counted once from each
	 /// side, so zero means no tap can score.
	 /// </summary>
	 int isMatchCounter=0;
	
	/// <summary>
	/// Frame lists for the break animation, one per colour; the counter is incremented before use,
	/// so only indices 1 to 4 are ever shown.
	/// </summary>
	string[] cube_Animation_Green = null;
	string[] cube_Animation_Red = null;
	string[] cube_Animation_Blue = null;
	string[] cube_Animation_Yellow = null;
	/// <summary>
	/// Frame index shared by the three animation coroutines; each resets it to 0 when it finishes,
	/// and they run one after another.
	/// </summary>
	int COUNTER_ANIMATION=0;
	/// <summary>
	/// Frames used by the reverse and regenerate animations.
	/// </summary>
	string[] cube_Animation_Swap = null;
	int COUNTER = 0;
	/// <summary>
	/// Best score read back from PlayerPrefs by ScoreSubmission.
	/// </summary>
	int  old_score=0;
	
	 void Start () 
	{
		cube_Animation_Green = new string[] { "ani_1_green", "ani_2_green", "ani_3_green", "ani_4_green","blue_5"};
		cube_Animation_Red = new string[] { "ani_1_red", "bubble_red_1", "bubble_red_2", "bubble_red_3", "blue_5" };
		cube_Animation_Blue = new string[] { "boubble_blue", "boubble_blue_1", "boubble_blue_2", "boubble_blue_3", "blue_5" };
		cube_Animation_Yellow = new string[] { "ani_1_yellow", "boubble_blur_yellow_1", "boubble_blur_yellow_2", "boubble_blur_yellow_3", "blue_5" };
		cube_Animation_Swap = new string[] {  "blue_5", "ani_1", "ani_2", "ani_3","ani_4" };

		// Copy the level time before iewait starts counting the static value down; replays restore
		// it from here.
		timervalue_36_50 = RegularContent.targetTime_accordingTo_Level;
		
		
		
		
		isDefaultClicked = RegularContent._IsDefault;
		isUserClicked = RegularContent._IsUser;
		object_GameScreenSprite = GameObject.Find("GameScreenSprite");
		
		
		// Both branches take the same size from RegularContent, and the user branch also swaps the
		// background sprite. If neither flag is set, rowLength and colLength stay 0 and every
		// board loop does nothing.
		if (isDefaultClicked) {
			rowLength = RegularContent.row_NumberSelection;
			colLength = RegularContent.column_NumberSelection;
			
			isDefaultClicked = false;
		}
		else if (isUserClicked) {
			rowLength = RegularContent.row_NumberSelection ;
			colLength = RegularContent.column_NumberSelection;
			object_GameScreenSprite.GetComponent<UISprite>().spriteName = "halloween2";
			isUserClicked = false;
		}

		// All three arrays share the [row, col] shape that every later loop relies on.
		Button = new GameObject[rowLength, colLength];
		arr = new int[rowLength, colLength];
		ButtonPosition = new Vector3[rowLength, colLength];
		
		// These lookups must run while the prompt objects are still active, because
		// GameObject.Find only returns active objects; the prompts are hidden at the end of Start.
		object_score_label = GameObject.Find("ScoreLabel");
		object_TargetScoreLabel = GameObject.Find("TargetScoreLabel");
		object_LevelLabel = GameObject.Find("LevelLabel");
		object_ClicksLabel = GameObject.Find("ClicksLabel");
		object_LevelCompletionSprite = GameObject.Find("LevelCompletionSprite");
		object_LevelFailedSprite = GameObject.Find("LevelFailedSprite");
		object_PausePromptSprite = GameObject.Find("PausePromptSprite");
		object_Panel_SubmitBoard = GameObject.Find("Panel - SubmitBoard");
		object_TimerLabel = GameObject.Find("TimerLabel");

		label_TimerLabel = object_TimerLabel.GetComponent<UILabel>();
		label_ScoreLabel = object_score_label.GetComponent<UILabel>();
		label_TargetScoreLabel = object_TargetScoreLabel.GetComponent<UILabel>();

		label_LevelLabel = object_LevelLabel.GetComponent<UILabel>();
		label_ClicksLabel = object_ClicksLabel.GetComponent<UILabel>();
		PanelTransfom = GameObject.Find("UIGrid");
		

		target_score = RegularContent.targetScore_accordingTo_level;
		target_clicks_number = RegularContent.targetClicks_accordingTo_Level;

		label_TargetScoreLabel.text = ""+target_score;
        label_LevelLabel.text = "" + RegularContent.level_clicked;

		label_TimerLabel.text = "" + RegularContent.targetTime_accordingTo_Level;
		label_ClicksLabel.text = "" + RegularContent.targetClicks_accordingTo_Level;

		// Place the grid panel for this board size before filling it. Example: 5 rows and 6
		// columns give column_y -100 and row_x 43, so the panel sits at (43, -100).
		CheckRow_Column(rowLength, colLength);
		PanelTransfom.transform.localPosition = new Vector3(row_x, column_y, 0);
		
		ArrayGenerator();
		// One-second countdown that restarts itself for the life of the scene.
		StartCoroutine("iewait");

		// Hidden only now, after the Find calls above have found them.
		NGUITools.SetActive(object_LevelCompletionSprite, false);
		NGUITools.SetActive(object_LevelFailedSprite, false);
		NGUITools.SetActive(object_PausePromptSprite, false);
		NGUITools.SetActive(object_Panel_SubmitBoard, false);
		
	}
	


	 /// <summary>
	 /// Picks the panel offset from board size. Rows 4 to 10 raise the panel 20 units per extra
	 /// row, from -120 up to 0, and any other row count uses 50. Columns 4 to 7 move it left 35
	 /// units per extra column, from 113 down to 8, and any other count also uses 8.
	 /// </summary>
	 void CheckRow_Column(int r, int c)
	{
		switch (r)
		{
			case 4:
				column_y = -120f;
				break;
			case 5:
				column_y = -100f;
				break;
			case 6:
				column_y = -80f;
				break;

			case 7:
				column_y = -60f;
				break;
			case 8:
				column_y = -40f;
				break;

			case 9:
				column_y = -20f;
				break;
			case 10:
				column_y = 0f;
				break;
			default:
				column_y = 50f;
				break;
		}

		switch (c)
		{
			case 4:
				row_x = 113f;
				break;
			case 5:
				row_x = 78f;
				break;
			case 6:
				row_x = 43f;
				break;
			case 7:
				row_x = 8f;
				break;
		
			default:
				row_x = 8f;
				break;
				
		}
	}


	 /// <summary>
	 /// Each frame handles Escape for pause, resume and closing the submit board, refreshes the
	 /// labels and checks for the end of the level.
	 /// </summary>
	 void Update()
	 {
		 // Escape pauses only during play: the game screen is shown and no pause, completion,
		 // failure or submit overlay is active.
		 if (NGUITools.GetActive(object_GameScreenSprite) && NGUITools.GetActive(object_PausePromptSprite) == false && NGUITools.GetActive(object_LevelCompletionSprite) == false && NGUITools.GetActive(object_LevelFailedSprite) == false && !NGUITools.GetActive(object_Panel_SubmitBoard) && Input.GetKeyDown(KeyCode.Escape))
		 {
			 // Setting the lock stops clicks while paused. timeScale 0 also freezes the countdown
			 // and the animation waits, so resuming puts back the lock that a move or
			 // regeneration held.
			 _isPauseCheck = _isInputLocked;
			 _isInputLocked = true;
			 Time.timeScale = 0f;
			 NGUITools.SetActive(object_PausePromptSprite, true);
		 }
		 else if (NGUITools.GetActive(object_PausePromptSprite) && Input.GetKeyDown(KeyCode.Escape))
		 {
			 // Resume puts back the lock state saved at pause.
			 _isInputLocked = _isPauseCheck;
			 Time.timeScale = 1f;
			 NGUITools.SetActive(object_PausePromptSprite, false);
		 }
		 else if (NGUITools.GetActive(object_Panel_SubmitBoard) && Input.GetKeyDown(KeyCode.Escape))
		 {
			 // Closing the board here does not touch _isInputLocked, so after SetSubmitScore_On
			 // the board stays locked.
			 NGUITools.SetActive(object_Panel_SubmitBoard, false);
		 }
		 // Labels are refreshed every frame from the static timer and the local click count.
		 label_TimerLabel.text = "" + RegularContent.targetTime_accordingTo_Level;
		 label_ClicksLabel.text = "" + target_clicks_number;
		 // The level ends when the timer reaches zero, or the click budget does and the last tap's
		 // move has been applied (the input lock is released). isScoreToSubmit makes the pass or
		 // fail outcome happen only once, because Update keeps running after that.
		 if (RegularContent.targetTime_accordingTo_Level==0 || (target_clicks_number==0 && _isInputLocked == false))
		 {
			 if (isScoreToSubmit)
			 {
				 // Pass when the score reaches the target. Example: with target 60, a score of 60
				 // passes and 59 fails.
				 if (score >= target_score)
				 {
					 isScoreToSubmit = false;
					 // ScoreSubmission reads the score from this static, so it must be set first.
					 RegularContent.score_1_50 = score;
					 ScoreSubmission();
				 }
				 else if (score < target_score)
				 {
					 isScoreToSubmit = false;
					 LevelFailed_Timer_Prompt();
				 }
			 }

		 }
		 
	
	}
	



	 /// <summary>
	 /// Builds the board once. It instantiates one prefab per cell, rolls its value, and lays the
	 /// cells out on a 60-unit grid from local (10, 20), rightwards by column and downwards by row.
	 /// Example: cell 2_3 sits at (10 + 3*60, 20 - 2*60) = (190, -100).
	 /// </summary>
	 void ArrayGenerator()
	{
		float horizontal_position=10;
		float vertical_position = 20; 

		for (i = 0; i < rowLength; i++)
		{
			for (j = 0; j < colLength; j++)
			{
				// Random.Range with int bounds excludes the upper one, so values are 1 to 4.
				int_Random = UnityEngine.Random.Range(1, 5);
				arr[i, j] = int_Random;
				Button[i, j] = Instantiate(Resources.Load("Prefab/PrefabLabel"), Vector3.zero, Quaternion.identity) as GameObject;
				// The name must be set before the GameObject.Find calls below, which look the cell
				// up by it; itemClicked parses it back into indices.
				Button[i, j].gameObject.name = i + "_" + j;
				
				Button[i, j].gameObject.transform.parent = this.UIGrid.transform;
				Button[i, j].gameObject.transform.localPosition = new Vector3(horizontal_position, vertical_position, 0f);
				Button[i, j].transform.localScale = Vector3.one;
				horizontal_position = horizontal_position + 60f;
				// Clicks on the cell are sent to UIRoot, where itemClicked receives them.
				Button[i, j].GetComponent<UIButtonMessage>().target = this.UIRoot;

				// Value-to-sprite-and-tag mapping used throughout: 1 green, 2 red, 3 blue, 4
				// yellow.
				if (arr[i, j] == 1)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_green";
					Button[i, j].gameObject.tag = "Green";
				}
				if (arr[i, j] == 2)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_red";
					Button[i, j].gameObject.tag = "Red";
				}
				if (arr[i, j] == 3)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_blue";
					Button[i, j].gameObject.tag = "Blue";
				}
				if (arr[i, j] == 4)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_yellow";
					Button[i, j].gameObject.tag = "Yellow";
				}
				// Read after parenting and local placement so it reflects the final layout.
				ButtonPosition[i, j] = Button[i, j].transform.position;
			}
			// After each row, step down 60 and reset x to 10.
			vertical_position = vertical_position - 60f;
			horizontal_position = 10f;
		}
	}

	

	 /// <summary>
	 /// Receives clicks from every board cell, since each cell's UIButtonMessage targets UIRoot.
	 /// _isInputLocked is set here and cleared only when the animation chain finishes, or by the
	 /// pause and resume paths.
	 /// </summary>
	 void itemClicked(GameObject go)
	{

		 if (NGUITools.GetActive(object_PausePromptSprite) && NGUITools.GetActive(object_LevelCompletionSprite) && NGUITools.GetActive(object_LevelFailedSprite))
		 {
			 if (Input.GetKeyDown(KeyCode.Escape))
			 {
				 _isInputLocked = true;
				 return;
			 }
		 }
		
		 if (_isInputLocked == false)
		 {
			 _isInputLocked = true;
			 // A tap costs one click whether or not it matches.
			 target_clicks_number--;
			 String name = go.name;
			 // Example: "3_2" splits into row 3, column 2.
			 string[] name_splitter = name.Split('_');
			 row_ClickedCube = int.Parse(name_splitter[0]);
			 col_ClickedCube = int.Parse(name_splitter[1]);

			 // Clicked cell goes first; ConnectedCubes appends its matching neighbours.
			 list_ToDestroy.Add(name);
			 ConnectedCubes();
			 // Started by name so the chain can stop it with StopCoroutine(string).
			 StartCoroutine("Cube_Anim_Wait_Score_Time");
		 }
		
	}



	 /// <summary>
	 /// First half of a click. Every 0.1 s of scaled time it advances one frame for the matched
	 /// cells, enlarging them to 70 by 70 and picking frames by the clicked cell's colour. The
	 /// counter goes 1 to 4, so the fifth call, about 0.5 s after the click, resets it and hands
	 /// over to Cube_Anim_Wait_Score_Reverse. A single-cell tap skips the frames and hands over on
	 /// the first call.
	 /// </summary>
	 IEnumerator Cube_Anim_Wait_Score_Time()
	 {
		 yield return new WaitForSeconds(0.1f);

		 // Runs only for a scoring tap and up to frame 4, the last index of the five-element
		 // arrays.
		 if (list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length - 1)
		 {
			 COUNTER_ANIMATION++;
			 for (int i = 0; i < list_ToDestroy.Count; i++)
			 {
				 GameObject object_Break;
				 object_Break = GameObject.Find(list_ToDestroy[i]);
				 object_Break.GetComponent<UISprite>().width = 70;
				 object_Break.GetComponent<UISprite>().height = 70;
				 // Colour comes from the clicked cell, which all matched cells share; the scans
				 // left row_ClickedCube and col_ClickedCube on it.
				 if (arr[row_ClickedCube, col_ClickedCube] == 1)
				 {
					 object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Green[COUNTER_ANIMATION];
				 }
				 else if (arr[row_ClickedCube, col_ClickedCube] == 2)
				 {
					 object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Red[COUNTER_ANIMATION];
				 }
				 else if (arr[row_ClickedCube, col_ClickedCube] == 3)
				 {
					 object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Blue[COUNTER_ANIMATION];
				 }
				 else if (arr[row_ClickedCube, col_ClickedCube] == 4)
				 {
					 object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Yellow[COUNTER_ANIMATION];
				 }
				 
			 }
			 // Each step starts a fresh coroutine instance instead of looping.
			 StartCoroutine("Cube_Anim_Wait_Score_Time");

		 }
		 else
		 {
			 COUNTER_ANIMATION = 0;
			
			 StopCoroutine("Cube_Anim_Wait_Score_Time");
			 StartCoroutine("Cube_Anim_Wait_Score_Reverse");
		 }

		
	 }


	 /// <summary>
	 /// Applies a finished move. With two or more cells it rewrites arr through
	 /// ReplaceArray_ToDeleted_Cell and adds one point per listed cell. It then walks the whole
	 /// board and resets any sprite that no longer matches its value, which also clears animation
	 /// frames left on cells. Example: a tap with two matches to the right and one below lists four
	 /// cells and adds 4. With one cell the list is only emptied and nothing is scored.
	 /// </summary>
	 void itemClickedPartTwo()
	 {
		
		
		 if (list_ToDestroy.Count >= 2)
		 {
			 // Must run while list_ToDestroy and the run-end fields still describe this move.
			 ReplaceArray_ToDeleted_Cell();
			 // Score uses the list count before the list is cleared on the next line.
			 score = score + (list_ToDestroy.Count);
			 list_ToDestroy.Clear();

			 for (int i = 0; i < rowLength; i++)
			 {
				 for (int j = 0; j < colLength; j++)
				 {
					 if (arr[i, j] == 1)
					 {

						 if (Button[i, j].GetComponent<UISprite>().spriteName != "boubble_green")
						 {
							 Button[i, j].GetComponent<UISprite>().spriteName = "boubble_green";
						 }
					 }
					 else if (arr[i, j] == 2)
					 {
						 if (Button[i, j].GetComponent<UISprite>().spriteName != "boubble_red")
						 {
							 Button[i, j].GetComponent<UISprite>().spriteName = "boubble_red";
						 }
						 
					 }
					 else if (arr[i, j] == 3)
					 {
						 if (Button[i, j].GetComponent<UISprite>().spriteName != "boubble_blue")
						 {
							 Button[i, j].GetComponent<UISprite>().spriteName = "boubble_blue";
						 }
						 
					 }
					 else if (arr[i, j] == 4)
					 {
						 if (Button[i, j].GetComponent<UISprite>().spriteName != "boubble_yellow")
						 {
							 Button[i, j].GetComponent<UISprite>().spriteName = "boubble_yellow";
						 }
						 
					 }
					
				 }
				 
			 }
			 // The score label changes only on a scoring move.
			 label_ScoreLabel.text = "" + score;
		 }
		 else
		 {
			 list_ToDestroy.Clear();
		 }
		
	 }

	
	 /// <summary>
	 /// Collects the match as a plus shape, not a flood fill: from the clicked cell it walks right,
	 /// left, down and up, each only while the next cell equals the current one. Each scan restores
	 /// the coordinate it moved, so all four start from the clicked cell, and the run ends are left
	 /// in the last_* fields for ReplaceArray_ToDeleted_Cell. Any exception from the scans is
	 /// caught and dropped, keeping whatever was listed so far.
	 /// </summary>
	 void ConnectedCubes()
	 {
		
		 row_original = row_ClickedCube;
		 col_original = col_ClickedCube;

         try
         {
             RightEast_NeighbourCheck();
             LeftWest_NeighbourCheck();
             DownSouth_NeighbourCheck();
             UpNorth_NeighbourCheck();
         }
         catch (Exception)
         {  }

		
	 }


	/// <summary>
	/// Example: row values [1, 1, 1, 3] clicked at column 0 add columns 1 and 2, stop at the 3, and
	/// set last_eastRight_col_matched to 2. With no match it stays at the clicked column.
	/// </summary>
	void RightEast_NeighbourCheck()
	{
		// The bounds test comes before the comparison, so the index stays in range at the right
		// edge.
		while (col_ClickedCube + 1 < colLength)
		{
			if (arr[row_ClickedCube, col_ClickedCube] == arr[row_ClickedCube, col_ClickedCube + 1])
			{
				str = row_ClickedCube + "_" + (col_ClickedCube + 1);
				list_ToDestroy.Add(str);
				
				col_ClickedCube = col_ClickedCube + 1;
			}
			else
			{
				break;
			}
		}
		last_eastRight_col_matched = col_ClickedCube;
		col_ClickedCube = col_original;
	}


	/// <summary>
	/// Mirror of the right scan; last_westLeft_col_matched ends at the leftmost matching column.
	/// </summary>
	void LeftWest_NeighbourCheck()
	{
		while (col_ClickedCube - 1 >= 0)
		{
			if (arr[row_ClickedCube, col_ClickedCube] == arr[row_ClickedCube, col_ClickedCube - 1])
			{
				str = row_ClickedCube + "_" + (col_ClickedCube - 1);
				list_ToDestroy.Add(str);
				
				col_ClickedCube = col_ClickedCube - 1;
			}
			else
			{
				break;
			}
		}
		last_westLeft_col_matched = col_ClickedCube;
		col_ClickedCube = col_original;
	}

	/// <summary>
	/// Walks down the clicked column; last_southDown_row_matched ends at the lowest matching row,
	/// and row_ClickedCube is restored for the up scan.
	/// </summary>
	void DownSouth_NeighbourCheck()
	{
		while (row_ClickedCube + 1 < rowLength)
		{
			if (arr[row_ClickedCube, col_ClickedCube] == arr[row_ClickedCube + 1, col_ClickedCube])
			{
				str = (row_ClickedCube + 1) + "_" + col_ClickedCube;
				list_ToDestroy.Add(str);
				
				row_ClickedCube = row_ClickedCube + 1;

				
				
			}
			else
			{
				break;
			}
		}
		last_southDown_row_matched = row_ClickedCube;
		row_ClickedCube = row_original;
	}

	/// <summary>
	/// Walks up; last_northUP_row_matched ends at 0 when the run reaches the top row or the clicked
	/// cell is in row 0, and ReplaceArray_ToDeleted_Cell branches on that.
	/// </summary>
	void UpNorth_NeighbourCheck()
	{

		while (row_ClickedCube - 1 >= 0)
		{
			if (arr[row_ClickedCube, col_ClickedCube] == arr[row_ClickedCube - 1, col_ClickedCube])
			{
				str = (row_ClickedCube - 1) + "_" + col_ClickedCube;
				list_ToDestroy.Add(str);
				
				row_ClickedCube = row_ClickedCube - 1;
			}
			else
			{
				break;
			}
		}
		last_northUP_row_matched = row_ClickedCube;
		row_ClickedCube = row_original;

	}
	


	/// <summary>
	/// Refills the board for the listed cells. For the vertical run, if it stops below the top row
	/// the cells above it drop down, and if it reaches row 0 the column span is rerolled in place.
	/// For the horizontal run below row 0, each extra column to the right and left is shifted down
	/// one row; in row 0, WholeColumn_ArrayReplace rerolls those top cells instead.
	/// </summary>
	void ReplaceArray_ToDeleted_Cell()
	{
		if (last_northUP_row_matched != 0)
		{
			UpDown_NorthSouth_ArrayReplace();

		}
		else
		{
			WholeColumn_ArrayReplace();
		}

		// A click in row 0 always takes the WholeColumn_ArrayReplace branch above, which already
		// covers the row's run.
		if (row_ClickedCube != 0)
		{
			// Shift only when the run actually extends that way.
			if (last_eastRight_col_matched != col_ClickedCube)
			{
				RightEast_ArrayReplace();
			}
			if (last_westLeft_col_matched != col_ClickedCube)
			{
				LeftWest_ArrayReplace();
			}
		}
		
	}

	/// <summary>
	/// Drops the cells above the vertical run down by the run's length and rerolls the vacated top
	/// rows. Example with the run at rows 3 to 5: rows 2, 1 and 0 move into 5, 4 and 3, then rows
	/// 2, 1 and 0 get random values. Both run-end fields serve as moving cursors and are used up
	/// here.
	/// </summary>
	void UpDown_NorthSouth_ArrayReplace()
	{
		while (last_northUP_row_matched > 0)
		{
			// Copy from above the run into the bottom of the gap; both cursors then move up one.
			arr[last_southDown_row_matched, col_ClickedCube] = arr[last_northUP_row_matched - 1, col_ClickedCube];
			if (arr[last_southDown_row_matched, col_ClickedCube] == 1)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_green";
				// Width and height go back to 50 after the 70 by 70 animation size.
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Green";
			}
			else if (arr[last_southDown_row_matched, col_ClickedCube] == 2)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_red";
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Red";
			}
			else if (arr[last_southDown_row_matched, col_ClickedCube] == 3)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_blue";
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Blue";
			}
			else if (arr[last_southDown_row_matched, col_ClickedCube] == 4)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_yellow";
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
			}
			
			last_northUP_row_matched = last_northUP_row_matched - 1;
			last_southDown_row_matched = last_southDown_row_matched - 1;
		}

		// After the copy loop the south cursor points at the lowest vacated row; fill from there
		// up to row 0.
		while (last_southDown_row_matched >= 0)
		{
			int_Random = UnityEngine.Random.Range(1, 5);
			arr[last_southDown_row_matched, col_ClickedCube] = int_Random;

			if (arr[last_southDown_row_matched, col_ClickedCube] == 1)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_green";
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Green";
			}
			else if (arr[last_southDown_row_matched, col_ClickedCube] == 2)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_red";
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Red";
			}
			else if (arr[last_southDown_row_matched, col_ClickedCube] == 3)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_blue";
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Blue";
			}
			else if (arr[last_southDown_row_matched, col_ClickedCube] == 4)
			{
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_yellow";
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
				GameObject.Find(last_southDown_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
				Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
			}

			last_southDown_row_matched = last_southDown_row_matched - 1;

		}
	}


	/// <summary>
	/// For each column right of the clicked one up to the run's end, it moves rows 0 to the clicked
	/// row down one place and rerolls row 0. Example: clicked 3_2 with the run reaching column 4
	/// gives, in column 4 and then column 3, rows 3←2, 2←1, 1←0, and row 0 gets a random value. It
	/// relies on row_ClickedCube being above 0, so the inner copy leaves last_southDown at 1 and
	/// the refill runs once.
	/// </summary>
	void RightEast_ArrayReplace()
	{
		int last_southDown = 0;
		while (last_eastRight_col_matched > col_ClickedCube)
		{
			
			while (row_ClickedCube > 0)
			{

				arr[row_ClickedCube, last_eastRight_col_matched] = arr[row_ClickedCube - 1, last_eastRight_col_matched];
				if (arr[row_ClickedCube, last_eastRight_col_matched] == 1)
				{
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Green";
				}
				else if (arr[row_ClickedCube, last_eastRight_col_matched] == 2)
				{
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Red";
				}
				else if (arr[row_ClickedCube, last_eastRight_col_matched] == 3)
				{
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Blue";
				}
				else if (arr[row_ClickedCube, last_eastRight_col_matched] == 4)
				{
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
				
				last_southDown = row_ClickedCube;
				row_ClickedCube = row_ClickedCube - 1;
			}
			// last_southDown is 1 here, so this refills only row 0.
			while (last_southDown > 0)
			{
				int_Random = UnityEngine.Random.Range(1, 5);
				arr[last_southDown - 1, last_eastRight_col_matched] = int_Random;

				if (arr[last_southDown - 1, last_eastRight_col_matched] == 1)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_eastRight_col_matched].gameObject.tag = "Green";
				}
				else if (arr[last_southDown - 1, last_eastRight_col_matched] == 2)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_eastRight_col_matched].gameObject.tag = "Red";
				}
				else if (arr[last_southDown - 1, last_eastRight_col_matched] == 3)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_eastRight_col_matched].gameObject.tag = "Blue";
				}
				else if (arr[last_southDown - 1, last_eastRight_col_matched] == 4)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
			
				last_southDown--;
			}
			// Step toward the clicked column; the loop ends with the field equal to
			// col_ClickedCube and row_ClickedCube restored.
			last_eastRight_col_matched = last_eastRight_col_matched - 1;
			row_ClickedCube = row_original;

		}
	}



	/// <summary>
	/// Same shift as RightEast_ArrayReplace for the columns left of the clicked one, stepping
	/// rightward from the run's end until it reaches the clicked column.
	/// </summary>
	void LeftWest_ArrayReplace()
	{
		int last_southDown = 0;
		while (last_westLeft_col_matched < col_ClickedCube)
		{
			while (row_ClickedCube > 0)
			{
				arr[row_ClickedCube, last_westLeft_col_matched] = arr[row_ClickedCube - 1, last_westLeft_col_matched];
				
				if (arr[row_ClickedCube, last_westLeft_col_matched] == 1)
				{
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Green";
				}
				else if (arr[row_ClickedCube, last_westLeft_col_matched] == 2)
				{
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Red";
				}
				else if (arr[row_ClickedCube, last_westLeft_col_matched] == 3)
				{
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				else if (arr[row_ClickedCube, last_westLeft_col_matched] == 4)
				{
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find(row_ClickedCube + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
				last_southDown = row_ClickedCube;
				row_ClickedCube = row_ClickedCube - 1;
			}

			while (last_southDown > 0)
			{
				int_Random = UnityEngine.Random.Range(1, 5);
				arr[last_southDown - 1, last_westLeft_col_matched] = int_Random;

				if (arr[last_southDown - 1, last_westLeft_col_matched] == 1)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_westLeft_col_matched].gameObject.tag = "Green";
				}
				else if (arr[last_southDown - 1, last_westLeft_col_matched] == 2)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_westLeft_col_matched].gameObject.tag = "Red";
				}
				else if (arr[last_southDown - 1, last_westLeft_col_matched] == 3)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				else if (arr[last_southDown - 1, last_westLeft_col_matched] == 4)
				{
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
					GameObject.Find((last_southDown - 1) + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
					Button[last_southDown - 1, last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
				
				last_southDown--;
			}
			last_westLeft_col_matched = last_westLeft_col_matched + 1;
			row_ClickedCube = row_original;
		}
	}


	/// <summary>
	/// Used when the vertical run reaches row 0: it rerolls the clicked column from row 0 through
	/// the run's lowest row, since there are no cells above to drop. If the clicked cell itself is
	/// in row 0, it also rerolls row 0 in every column of the horizontal run. Example: clicked 0_2
	/// with the run spanning columns 1 to 4 and nothing below: cells 0_2, 0_4, 0_3 and 0_1 get new
	/// values.
	/// </summary>
	void WholeColumn_ArrayReplace()
	{
		// Saved so the run-end fields can be restored after serving as cursors.
		int temp_last_eastRight_col_matched = last_eastRight_col_matched;
		int temp_last_westLeft_col_matched = last_westLeft_col_matched;

		
		
			while (last_northUP_row_matched <= last_southDown_row_matched)
			{
				int_Random = UnityEngine.Random.Range(1, 5);
				// These cells are rerolled, not shifted.
				arr[last_northUP_row_matched, col_ClickedCube] = int_Random;

				if (arr[last_northUP_row_matched, col_ClickedCube] == 1)
				{
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
					Button[last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Green";
				}
				else if (arr[last_northUP_row_matched, col_ClickedCube] == 2)
				{
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
					Button[last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Red";
				}
				else if (arr[last_northUP_row_matched, col_ClickedCube] == 3)
				{
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
					Button[last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Blue";
				}
				else if (arr[last_northUP_row_matched, col_ClickedCube] == 4)
				{
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().width = 50;
					GameObject.Find(last_northUP_row_matched + "_" + col_ClickedCube).GetComponent<UISprite>().height = 50;
					Button[last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
				}
				
				last_northUP_row_matched = last_northUP_row_matched + 1;

			}
			// The loop pushed it past the run; resetting it to 0 makes it the row index for the
			// top-row rerolls below.
			last_northUP_row_matched = 0;
			if (row_ClickedCube == 0)
			{
				// Top-row cells of the run to the right, from its far end inward.
				while (last_eastRight_col_matched > col_ClickedCube)
				{
					int_Random = UnityEngine.Random.Range(1, 5);
					arr[last_northUP_row_matched, last_eastRight_col_matched] = int_Random;

					if (arr[last_northUP_row_matched, last_eastRight_col_matched] == 1)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_green";
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Green";
					}
					else if (arr[last_northUP_row_matched, last_eastRight_col_matched] == 2)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_red";
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Red";
					}
					else if (arr[last_northUP_row_matched, last_eastRight_col_matched] == 3)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_blue";
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Blue";
					}
					else if (arr[last_northUP_row_matched, last_eastRight_col_matched] == 4)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().spriteName = "boubble_yellow";
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_eastRight_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Yellow";
					}
					
					last_eastRight_col_matched = last_eastRight_col_matched - 1;
				}
				// Restore the run end used as a cursor.
				last_eastRight_col_matched = temp_last_eastRight_col_matched;

				while (last_westLeft_col_matched < col_ClickedCube)
				{
					int_Random = UnityEngine.Random.Range(1, 5);
					arr[last_northUP_row_matched, last_westLeft_col_matched] = int_Random;

					if (arr[last_northUP_row_matched, last_westLeft_col_matched] == 1)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_green";
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Green";
					}
					else if (arr[last_northUP_row_matched, last_westLeft_col_matched] == 2)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_red";
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Red";
					}
					else if (arr[last_northUP_row_matched, last_westLeft_col_matched] == 3)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_blue";
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Blue";
					}
					else if (arr[last_northUP_row_matched, last_westLeft_col_matched] == 4)
					{
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().spriteName = "boubble_yellow";
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().width = 50;
						GameObject.Find(last_northUP_row_matched + "_" + last_westLeft_col_matched).GetComponent<UISprite>().height = 50;
						Button[last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Yellow";
					}
					last_westLeft_col_matched = last_westLeft_col_matched + 1;
				}
				last_westLeft_col_matched = temp_last_westLeft_col_matched;
			}
		
	}

	
	/// <summary>
	/// Loads the "test" scene.
	/// </summary>
	void Back_From_GameScreen()
	{

		Application.LoadLevel("test");
	}



	/// <summary>
	/// Sets entry level_clicked of LevelArray from 0 to 1 and saves the array only when it changes,
	/// then freezes time and locks input behind the completion sprite.
	/// </summary>
	void LevelCompletePrompt()
	{
		
		if (RegularContent.LevelArray[RegularContent.level_clicked] == 0)
		{
			RegularContent.LevelArray[RegularContent.level_clicked] = 1;
			PlayerPrefsX.SetIntArray("LevelArray", RegularContent.LevelArray);
		}
		_isInputLocked = true;
		Time.timeScale = 0f;
		NGUITools.SetActive(object_LevelCompletionSprite, true);
		
	}


	/// <summary>
	/// Time.timeScale is global and survives the scene load, so it is set back to 1 before
	/// reloading. The static timer was counted down during play, so it is restored from the value
	/// saved in Start.
	/// </summary>
	void Button_Replay_36_50()
	{
		rowLength = RegularContent.row_NumberSelection;
		colLength = RegularContent.column_NumberSelection;
		Time.timeScale = 1f;
		RegularContent.targetTime_accordingTo_Level = timervalue_36_50;
		Application.LoadLevel("cubegame");
	}

	/// <summary>
	/// Advances by rewriting the statics Start reads. Example: a level of 120 s, target 60 and 30
	/// clicks leads to 150 s, target 100 and 40 clicks. Time is based on the saved start value
	/// because the static copy was counted down, while the score and click targets were not changed
	/// during play.
	/// </summary>
	void Button_Next()
	{
		// Write back the board size so the next scene builds the same grid.
		RegularContent.row_NumberSelection = rowLength;
		RegularContent.column_NumberSelection = colLength;
		
		Time.timeScale = 1f;
		RegularContent.level_clicked = RegularContent.level_clicked + 1;
		
		RegularContent.targetScore_accordingTo_level = RegularContent.targetScore_accordingTo_level + 40;
		RegularContent.targetTime_accordingTo_Level = timervalue_36_50 + 30;
		RegularContent.targetClicks_accordingTo_Level = RegularContent.targetClicks_accordingTo_Level + 10;
		
		Application.LoadLevel("cubegame");
	}

	void Button_Menu()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("test");
	}


	/// <summary>
	/// Ticks the static timer down by one per second of scaled time and restarts itself; with
	/// timeScale 0 the wait does not end, which is how pauses and prompts stop the clock.
	/// </summary>
	IEnumerator iewait()
	{
		yield return new WaitForSeconds(1f);
		
		// Stops at 0 so Update's equality test against 0 keeps holding.
		if (RegularContent.targetTime_accordingTo_Level > 0)
		{
			RegularContent.targetTime_accordingTo_Level--;
		}
		
		StartCoroutine("iewait");
	}


	/// <summary>
	/// Freezes time, locks input and shows the failure sprite; Update calls this for both a timeout
	/// and a spent click budget.
	/// </summary>
	void LevelFailed_Timer_Prompt()
	{
		_isInputLocked = true;
		Time.timeScale = 0f;
		NGUITools.SetActive(object_LevelFailedSprite, true);
	}
	/// <summary>
	/// Same effect as LevelFailed_Timer_Prompt.
	/// </summary>
	void LevelFailed_Clicks_Prompt()
	{
		_isInputLocked = true;
		Time.timeScale = 0f;
		NGUITools.SetActive(object_LevelFailedSprite, true);
	}

	/// <summary>
	/// Same steps as Button_Replay_36_50, reached from the failure prompt.
	/// </summary>
	void Button_Replay_failed_36_50()
	{
		rowLength = RegularContent.row_NumberSelection;
		colLength = RegularContent.column_NumberSelection;
		Time.timeScale = 1f;
		RegularContent.targetTime_accordingTo_Level = timervalue_36_50;
		Application.LoadLevel("cubegame");
	}


	/// <summary>
	/// Button form of the Escape pause in Update.
	/// </summary>
	void Button_Pause()
	{
		_isPauseCheck = _isInputLocked;
		_isInputLocked = true;
		Time.timeScale = 0f;
		NGUITools.SetActive(object_PausePromptSprite, true);
	}

	/// <summary>
	/// Button form of the Escape resume in Update.
	/// </summary>
	void Button_Resume()
	{
		_isInputLocked = _isPauseCheck;
		Time.timeScale = 1f;
		NGUITools.SetActive(object_PausePromptSprite, false);
	}

	void Button_Menu_Pause()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("test");
	}
	void Button_Menu_failed()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("test");
	}

	/// <summary>
	/// Opens the submit panel and starts it through SubmitScoreUI.SetStart on the "UI Root" object;
	/// time scale and input lock are left as they are.
	/// </summary>
	void Button_SubmitScore_TimeClicks()
	{
		NGUITools.SetActive(object_Panel_SubmitBoard, true);
		GameObject.Find("UI Root").transform.GetComponent<SubmitScoreUI>().SetStart();
	}

	/// <summary>
	/// Checks whether any tap can still score: every cell is compared with each in-range neighbour
	/// and equal pairs are counted. The _isMatched_* flags keep only the last comparison; the
	/// decision rests on isMatchCounter. Example: a board where no two side-by-side or stacked
	/// cells share a value counts 0, so input is locked and Cube_Anim_Regenerate redraws the board.
	/// </summary>
	void None_Match_Condition()
	{
		isMatchCounter = 0;
		for (i = 0; i < rowLength; i++)
		{
			for (j = 0; j < colLength; j++)
			{
				try
				{
					// Each neighbour test is bounded so edge cells compare only inward.
					if (j + 1 < colLength)
					{
						if (arr[i, j] == arr[i, j + 1])
						{
							_isMatched_Right = true;
							isMatchCounter = isMatchCounter + 1;
						} else
						{
							_isMatched_Right = false;
						}
					}

					if (j - 1 >= 0)
					{
						if (arr[i, j] == arr[i, j - 1])
						{
							_isMatched_Left = true;
							isMatchCounter = isMatchCounter + 1;
						} else
						{
							_isMatched_Left = false;
						}
					}

					if (i + 1 < rowLength)
					{
						if (arr[i, j] == arr[i + 1, j])
						{
							_isMatched_Down = true;
							isMatchCounter = isMatchCounter + 1;
						} else
						{
							_isMatched_Down = false;
						}
					}

					if (i - 1 >= 0)
					{
						if (arr[i, j] == arr[i - 1, j])
						{
							_isMatched_Up = true;
							isMatchCounter = isMatchCounter + 1;
						} else
						{
							_isMatched_Up = false;
						}
					}
				}
				catch (Exception)
				{
					
				}
			}
		}
		if (isMatchCounter == 0)
		{
            // Locked before the animation starts so no tap can run before the reroll;
            // Cube_Anim_Regenerate clears it at the end.
            _isInputLocked = true;
			StartCoroutine("Cube_Anim_Regenerate");
		}
	}
	/// <summary>
	/// Rerolls every cell value and resets its sprite and tag with the same mapping as
	/// ArrayGenerator; the cell objects and their positions stay.
	/// </summary>
	void Regenerate_Array()
	{
		for (i = 0; i < rowLength; i++)
		{
			for (j = 0; j < colLength; j++)
			{
				int_Random = UnityEngine.Random.Range(1, 5);
				arr[i, j] = int_Random;

				if (arr[i, j] == 1)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_green";
					Button[i, j].gameObject.tag = "Green";
				}
				if (arr[i, j] == 2)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_red";
					Button[i, j].gameObject.tag = "Red";
				}
				if (arr[i, j] == 3)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_blue";
					Button[i, j].gameObject.tag = "Blue";
				}
				if (arr[i, j] == 4)
				{
					GameObject.Find(i + "_" + j).GetComponent<UISprite>().spriteName = "boubble_yellow";
					Button[i, j].gameObject.tag = "Yellow";
				}
			}
		}
	}

	/// <summary>
	/// Second half of a click: swap frames at 0.05 s steps, then apply the move. Only after this
	/// does _isInputLocked go back to false, so a click can't start while a move is still being
	/// animated.
	/// </summary>
	IEnumerator Cube_Anim_Wait_Score_Reverse()
	{
		yield return new WaitForSeconds(0.05f);
		// Same stop rule as the first half: four frames 0.05 s apart, then the hand-off on the
		// fifth call, about 0.25 s later.
		if (list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length - 1 )
		{
			COUNTER_ANIMATION++;
			for (int i = 0; i < list_ToDestroy.Count; i++)
			{
				GameObject object_Break_Reverse = null;
				object_Break_Reverse = GameObject.Find(list_ToDestroy[i]);
				object_Break_Reverse.GetComponent<UISprite>().width = 70;
				object_Break_Reverse.GetComponent<UISprite>().height = 70;
				// All colours use the same swap frames here.
				object_Break_Reverse.GetComponent<UISprite>().spriteName = cube_Animation_Swap[COUNTER_ANIMATION];
				
			}
			StartCoroutine("Cube_Anim_Wait_Score_Reverse");

		}
		else
		{
			COUNTER_ANIMATION = 0;

			StopCoroutine("Cube_Anim_Wait_Score_Reverse");
			
			_isInputLocked = false;
			// The board must be refilled before None_Match_Condition scans it. That scan may lock
			// input again and start a regeneration, which unlocks clicks when it ends.
			itemClickedPartTwo();
			None_Match_Condition();
		}
	}

	/// <summary>
	/// Plays swap frames 1 to 4 on every cell at 0.1 s steps, then rerolls the board and unlocks
	/// input.
	/// </summary>
	IEnumerator Cube_Anim_Regenerate()
	{

		yield return new WaitForSeconds(0.1f);
		if (COUNTER_ANIMATION < cube_Animation_Green.Length - 1)
		{
			COUNTER_ANIMATION++;
			for (i = 0; i < rowLength; i++)
			{
				for (j = 0; j < colLength; j++)
				{
					// Thread.Sleep blocks the main thread 5 ms per cell, so on a 6 by 6 board each
					// frame holds the game for about 180 ms.
					System.Threading.Thread.Sleep(5);
					GameObject object_Break_Regenerate = GameObject.Find(i + "_" + j);
					object_Break_Regenerate.GetComponent<UISprite>().spriteName = cube_Animation_Swap[COUNTER_ANIMATION];
				}
			}
			StartCoroutine("Cube_Anim_Regenerate");

		}
		else
		{
			COUNTER_ANIMATION = 0;

			StopCoroutine("Cube_Anim_Regenerate");
			// The new values are drawn before input is unlocked.
			Regenerate_Array();
			_isInputLocked = false;
		}


	}

	/// <summary>
	/// Keeps the best passing score under the PlayerPrefs key "Old_Score". A first score above 0 is
	/// stored and opens the submit board; otherwise it is compared with the stored value. Example:
	/// with 80 stored, 95 is stored and opens the board, while 70 shows the completion prompt
	/// through SetSubmitScore_Off. With no key and a score of 0, GetInt returns its default 0, so 0
	/// &gt; 0 fails and the completion prompt is shown.
	/// </summary>
	void ScoreSubmission()
	{
		if (PlayerPrefs.HasKey("Old_Score") == false && RegularContent.score_1_50 > 0)
		{
			PlayerPrefs.SetInt("Old_Score", RegularContent.score_1_50);
			SetSubmitScore_On();
		}
		else
		{
			old_score = PlayerPrefs.GetInt("Old_Score");
			if (RegularContent.score_1_50 > old_score)
			{
				PlayerPrefs.SetInt("Old_Score", RegularContent.score_1_50);
				SetSubmitScore_On();
			}
			else
			{
				SetSubmitScore_Off();
			}
		}
	}

	/// <summary>
	/// Shows the submit board in place of the completion sprite and locks input; unlike
	/// SetSubmitScore_Off it leaves Time.timeScale running.
	/// </summary>
	public void SetSubmitScore_On()
	{
		_isInputLocked = true;
		NGUITools.SetActive(object_Panel_SubmitBoard, true);
		NGUITools.SetActive(object_LevelCompletionSprite, false);
		GameObject.Find("UI Root").transform.GetComponent<SubmitScoreUI>().SetStart();
	}

	/// <summary>
	/// Applies the same level unlock as LevelCompletePrompt, then hides the submit board and
	/// freezes on the completion sprite.
	/// </summary>
	public void SetSubmitScore_Off()
	{
		NGUITools.SetActive(object_Panel_SubmitBoard, false);
		if (RegularContent.LevelArray[RegularContent.level_clicked] == 0)
		{
			RegularContent.LevelArray[RegularContent.level_clicked] = 1;
			PlayerPrefsX.SetIntArray("LevelArray", RegularContent.LevelArray);
		}
		Time.timeScale = 0f;
		_isInputLocked = true;
		NGUITools.SetActive(object_LevelCompletionSprite, true);
	}
}
