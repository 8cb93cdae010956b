/*
 * Runs one click-limited level of a tile-clearing game on an NGUI grid. Start builds a board of
 * random colour codes 1 to 4 in arr and mirrors it with tile objects named "row_col". A tap goes
 * through itemClicked, which spends a click, collects the tapped tile's straight same-colour runs
 * into list_ToDestroy and starts a chain of coroutines: the break frames, then the reverse frames,
 * then itemClickedPartTwo. Only at the end of that chain is the board rewritten, the score added
 * and the win, loss and no-move checks run. The neighbour scans leave the run ends in the last_*
 * fields, and the replace methods read them, so those scans must finish before the rewrite.
 * _isInputLocked and the prompt objects keep a second tap out until the chain ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
/// <summary>
/// Drives one click-limited level. While _isInputLocked is true, taps on tiles are ignored. It is
/// set on pause, on win or loss, and while a clear or regenerate animation runs.
/// </summary>
public class test_Clicks : MonoBehaviour {

	/// <summary>
	/// Background sprite. Update only reacts to Escape while it is active, and Start gives it a
	/// different sprite for a user-chosen grid.
	/// </summary>
	GameObject object_GameScreenSprite;

	GameObject object_score_label;
	GameObject object_TargetScoreLabel;
	UILabel label_ScoreLabel;
	UILabel label_TargetScoreLabel;

	/// <summary>
	/// Grows by the tile count of each clear of two or more tiles. It starts at 0 for every scene
	/// load.
	/// </summary>
	int score  = 0;
	int target_score = 0;

	GameObject object_LevelLabel;
	UILabel label_LevelLabel;
	/// <summary>
	/// Set to 0 here; the level label is filled from RegularContent.level_clicked instead.
	/// </summary>
	int level = 0;

	GameObject object_ClicksLabel;
	UILabel label_ClicksLabel;

	GameObject object_LevelCompletionSprite;
	GameObject object_LevelFailedSprite;
	GameObject object_PausePromptSprite;
	GameObject object_Panel_SubmitBoard;

	/// <summary>
	/// Copies of the RegularContent selection flags, read once in Start and then cleared.
	/// </summary>
	bool isDefaultClicked = false;
	bool isUserClicked = false;
	bool _isInputLocked;
	bool _isPauseCheck;

	/// <summary>
	/// i and j are shared loop indices for ArrayGenerator, None_Match_Condition, Regenerate_Array
	/// and Cube_Anim_Regenerate. Methods that loop inside another loop must not reuse them.
	/// </summary>
	int rowLength=0, i=0, colLength=0, j=0;
	/// <summary>
	/// Tile objects indexed [row, col]. Each is named "row_col", and GameObject.Find and
	/// itemClicked rely on that name to get back to the cell.
	/// </summary>
	GameObject[,] Button;

	public GameObject UIRoot;
	public GameObject UIGrid;

	/// <summary>
	/// Clicks left. It drops by one for each accepted tap, matched or not, and Update shows it
	/// every frame.
	/// </summary>
	int target_clicks_number = 0;

	/// <summary>
	/// The tapped cell. The neighbour scans move these indices while they walk and then restore
	/// them from row_original and col_original.
	/// </summary>
	int int_Random=0, row_ClickedCube=0, col_ClickedCube=0;
	/// <summary>
	/// Colour codes per cell: 1 green, 2 red, 3 blue, 4 yellow, by the sprite and tag each code is
	/// given. The int overload of Random.Range excludes its upper bound, so Range(1, 5) yields only
	/// 1 to 4.
	/// </summary>
	int[,] arr;
	/// <summary>
	/// The tapped cell saved by ConnectedCubes, so that each directional scan and each column shift
	/// can return to it.
	/// </summary>
	int row_original, col_original;

	/// <summary>
	/// The furthest matching row or column in each direction. Each one equals the tapped row or
	/// column when that side has no match.
	/// </summary>
	int last_northUP_row_matched, last_southDown_row_matched , last_westLeft_col_matched , last_eastRight_col_matched;

	//concatenation of string
	string str;

	/// <summary>
	/// Names of the tiles in the current clear, with the tapped tile first. It stays non-empty from
	/// the tap until itemClickedPartTwo clears it, which is how resume code knows a clear is still
	/// animating.
	/// </summary>
	List<string> list_ToDestroy = new List<string>();
	
	/// <summary>
	/// World position of each tile, taken once right after placement.
	/// </summary>
	Vector3[,] ButtonPosition;

	/// <summary>
	/// The "UIGrid" object whose local position CheckRow_Column decides.
	/// </summary>
	GameObject PanelTransfom;
	/// <summary>
	/// Panel offset. The initial values match the 4-column case and get overwritten by
	/// CheckRow_Column in Start.
	/// </summary>
	float row_x = 113, column_y = -150;
	/// <summary>
	/// Per-direction results for the cell being checked in None_Match_Condition. They only hold the
	/// result for the last cell checked.
	/// </summary>
	bool _isMatched_Right, _isMatched_Left, _isMatched_Up, _isMatched_Down;
	/// <summary>
	/// Number of equal neighbour pairs found. Each pair is seen from both of its cells, so a single
	/// pair counts 2.
	/// </summary>
	int isMatchCounter = 0;





	/// <summary>
	/// Break frames per colour. COUNTER_ANIMATION is raised before indexing, so only entries 1 to 4
	/// appear and entry 0 is never shown.
	/// </summary>
	string[] cube_Animation_Green;
	string[] cube_Animation_Red;
	string[] cube_Animation_Blue;
	string[] cube_Animation_Yellow;
	/// <summary>
	/// Frame index shared by the three animation coroutines. Each one resets it to 0 when it
	/// finishes, so the next one starts from frame 1.
	/// </summary>
	int COUNTER_ANIMATION = 0;
	/// <summary>
	/// Frames for the reverse animation after a clear and for the regenerate animation.
	/// </summary>
	string[] cube_Animation_Swap;
	int COUNTER = 0;
	
	/// <summary>
	/// Best score read back from PlayerPrefs in ScoreSubmission.
	/// </summary>
	int old_score;

	/// <summary>
	/// GameObject.Find only returns active objects, so every prompt and panel is looked up here
	/// while still active and hidden only at the end. Moving the hiding earlier would leave these
	/// references null.
	/// </summary>
	void Start () {
		cube_Animation_Green = new string[] {"ani_1_green", "ani_2_green", "ani_3_green", "ani_4_green", "blue_5"};
		cube_Animation_Red = new string[] {"ani_1_red", "bubble_red_1", "bubble_red_2", "bubble_red_3", "blue_5"};
		cube_Animation_Blue = new string[] {"boubble_blue", "boubble_blue_1", "boubble_blue_2", "boubble_blue_3", "blue_5"};
		cube_Animation_Yellow = new string[] {"ani_1_yellow", "boubble_blur_yellow_1", "boubble_blur_yellow_2", "boubble_blur_yellow_3", "blue_5"};
		cube_Animation_Swap  = new string[] {"blue_5", "ani_1", "ani_2", "ani_3", "ani_4"};
		isDefaultClicked = RegularContent._IsDefault;
		isUserClicked = RegularContent._IsUser;
		object_GameScreenSprite = GameObject.Find ("GameScreenSprite");
				
		//Condition loop for whether start game grid with default value(4x4) or user selection
		if (isDefaultClicked == true) {
			// Both branches take the size from RegularContent. If neither flag is set, the sizes
			// stay 0, the arrays are empty and no tiles are built.
			rowLength = RegularContent.row_NumberSelection;
			colLength = RegularContent.column_NumberSelection;
			isDefaultClicked = false;
		}

		else if (isUserClicked == true) {
			rowLength = RegularContent.row_NumberSelection;
			colLength = RegularContent.column_NumberSelection;
			// Only the user-selected grid changes the background sprite.
			object_GameScreenSprite.GetComponent<UISprite>().spriteName = "halloween2"; 
			isUserClicked = false;
		}

		// All three arrays are sized once. Every later index is bounded by rowLength and
		// colLength.
		Button = new GameObject[rowLength, colLength];

		arr = new int[rowLength, colLength];
		ButtonPosition = new Vector3[rowLength, colLength];

		object_score_label = GameObject.Find ("ScoreLabel");
		object_TargetScoreLabel = GameObject.Find ("TargetScoreLabel");

		object_LevelLabel = GameObject.Find ("LevelLabel");

		object_ClicksLabel = GameObject.Find ("ClicksLabel");

		object_PausePromptSprite = GameObject.Find ("PausePromptSprite");
		object_LevelCompletionSprite = GameObject.Find ("LevelCompletionSprite");
		object_LevelFailedSprite = GameObject.Find ("LevelFailedSprite");
		 
		object_Panel_SubmitBoard = GameObject.Find ("Panel - SubmitBoard");


		//Find script to apply nececssary changes
		label_ScoreLabel = object_score_label.GetComponent<UILabel> ();
		// These label components are what Update and itemClickedPartTwo write into.
		label_TargetScoreLabel = object_TargetScoreLabel.GetComponent<UILabel> ();
		label_LevelLabel = object_LevelLabel.GetComponent<UILabel> ();
		label_ClicksLabel = object_ClicksLabel.GetComponent<UILabel> ();

		//Transform the grid so as to add all the object relative to grid object
		PanelTransfom = GameObject.Find ("UIGrid");

		//Set Target Score and Level
		target_score = RegularContent.targetScore_accordingTo_level;
		// Level targets come from RegularContent, which Button_Next_Clicks raises before reloading
		// the scene.
		target_clicks_number = RegularContent.targetClicks_accordingTo_Level;
		
		label_TargetScoreLabel.text = "" + target_score;
		label_LevelLabel.text = "" + RegularContent.level_clicked;
		label_ClicksLabel.text = "" + RegularContent.targetClicks_accordingTo_Level;
		
		//Check Column and Row values for position of the grid
		CheckRow_Column (rowLength, colLength);
		// CheckRow_Column must run first, since it sets row_x and column_y for this size.
		PanelTransfom.transform.localPosition = new Vector3 (row_x, column_y, 0f);

		//Array Generator for corresponding Prefab attachment
		ArrayGenerator ();
		
		//Disabled All Prompt Sprites before game starts
		NGUITools.SetActive (object_LevelCompletionSprite, false);
		// The prompts are found above while active and are hidden before any input can arrive.
		NGUITools.SetActive (object_LevelFailedSprite, false);
		NGUITools.SetActive (object_PausePromptSprite, false);
		NGUITools.SetActive (object_Panel_SubmitBoard, false);
	}


	//Check row and column for the position of the grid
	void CheckRow_Column(int r, int c){
		// Maps the row count to a vertical offset, 20 units higher per extra row from -120 at 4
		// rows up to 0 at 10. Any other count gives 50.
		switch (r) {
		case 4:
			column_y= -120;
			break;
			
		case 5:
			column_y = -100;
			break;
			
		case 6:
			column_y = -80;
			break;
			
		case 7:
			column_y =-60;
			break;
			
		case 8:
			column_y = -40;
			break;
			
		case 9:
			column_y = -20;
			break;
			
		case 10:
			column_y = 0;
			break;
			
		default:
			column_y =  50;
			break;
			
			
		}
		
		// Maps the column count to a horizontal offset, 35 units further left per extra column.
		// For example, 5 rows and 6 columns give a position of (43, -100). Seven columns and every
		// unlisted count give 8.
		switch (c) {
		case 4:
			row_x = 113;
			break;
			
		case 5:
			row_x = 78;
			break;
			
		case 6:
			row_x =43;
			break;
			
		case 7:
			row_x =8;
			break;
			
		default:
			row_x =8;
			break;
		}
		
	}

	//Check for back key press and change condition for pause and resume
	void Update () {
		// Escape pauses only during live play, when no pause, win or fail prompt and no submit
		// board is showing. A second Escape closes the pause prompt. With the submit board open,
		// Escape closes it.
		if (NGUITools.GetActive(object_GameScreenSprite) && !NGUITools.GetActive(object_PausePromptSprite) && !NGUITools.GetActive(object_LevelCompletionSprite) && !NGUITools.GetActive(object_LevelFailedSprite) && !NGUITools.GetActive(object_Panel_SubmitBoard) && Input.GetKeyDown(KeyCode.Escape))
		{
			// Same steps as Button_Pause.
			_isInputLocked = true;
			NGUITools.SetActive (object_PausePromptSprite, true);
		}
		
		else if (NGUITools.GetActive(object_PausePromptSprite) && Input.GetKeyDown(KeyCode.Escape))
		{
			// Same rule as Button_Resume.
			_isInputLocked = list_ToDestroy.Count > 0;
			NGUITools.SetActive (object_PausePromptSprite, false);
		}

		else if (NGUITools.GetActive (object_Panel_SubmitBoard) && Input.GetKeyDown (KeyCode.Escape)) {
			NGUITools.SetActive (object_Panel_SubmitBoard, false);
		}
		// Refreshed every frame, so the decrement in itemClicked shows on the next frame without
		// its own label update.
		label_ClicksLabel.text = "" + target_clicks_number;
	}

	//Grid Allocation determined by row and column length
	void ArrayGenerator(){
		//plane position of the grid
		float x = 10;
		// Tiles are spaced 60 units apart, starting at (10, 20): x grows across columns and y
		// falls down rows. For example, tile 1_2 sits at (130, -40).
		float y = 20;
		
		//Allocation of sprites for grids
		for (i=0; i<rowLength; i++) {
			for (j=0; j<colLength; j++) {
				// Gives a code from 1 to 4. No care is taken to avoid ready-made runs or a board
				// with no pairs.
				int_Random = UnityEngine.Random.Range (1, 5);
				
				arr [i, j] = int_Random;
				
				// The prefab is loaded from Resources and instantiated once per cell.
				Button [i, j] = Instantiate (Resources.Load("Prefab/PrefabLabel"), Vector3.zero, Quaternion.identity) as GameObject;
				// This "row_col" name is the key that itemClicked parses and every Find call
				// rebuilds.
				Button[i,j].gameObject.name =  (i +"_"+ j);
				
				Button [i, j].gameObject.transform.parent = this.UIGrid.transform;
				// Set after parenting, so the position is relative to the grid.
				Button [i, j].gameObject.transform.localPosition = new Vector3 (x, y, 0f);
				Button [i, j].transform.localScale = Vector3.one;
				
				x += 60;
				
				// Taps on this tile send their message to the UIRoot object.
				Button [i, j].GetComponent<UIButtonMessage> ().target = this.UIRoot;
				
				// Each code sets both the sprite and the tag. Every code path that writes a cell
				// keeps the tag in step with arr.
				if (arr [i, j] == 1) {
					GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_green";
					Button[i,j].gameObject.tag = "Green";
				}
				if (arr [i, j] == 2) {
					GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_red";
					Button[i,j].gameObject.tag = "Red";
				}
				if (arr [i, j] == 3) {
					GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_blue";
					Button[i,j].gameObject.tag = "Blue";
				}
				if (arr [i, j] == 4) {
					GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_yellow";
					Button[i,j].gameObject.tag = "Yellow";
				}
				
				// Taken after parenting and local placement, so it is the tile's final world
				// position.
				ButtonPosition[i,j] = Button[i,j].transform.position;
			}
			// Next row: y drops 60 and x returns to the first column.
			y -= 60;
			x = 10;
		}
	}

	//Item when clicked returns the position of every sprite
	void itemClicked(GameObject go){
		//Check whether game is in playing state
		if (NGUITools.GetActive(object_PausePromptSprite) && NGUITools.GetActive(object_LevelCompletionSprite) && NGUITools.GetActive(object_LevelFailedSprite) && Input.GetKeyDown(KeyCode.Escape))
		{
			// Returns before the click is spent.
			_isInputLocked = true;
			return;
		}

		// The clear animation runs on while paused and releases the lock at its end, so the
		// pause prompt itself also stops taps.
		if (!_isInputLocked && !NGUITools.GetActive(object_PausePromptSprite)) {
			// Locks at once so that a second tap during the animations is ignored. The lock is
			// released at the end of Cube_Anim_Wait_Score_Reverse.
			_isInputLocked = true;

			// The click is spent even when the tapped tile has no matching neighbour and nothing
			// is cleared.
			target_clicks_number--;
			string name = go.name;
			// Splits the object name "r_c" back into grid indices.
			string[] split_str = name.Split ('_');
			// int.Parse throws a FormatException unless both parts of the name are numbers, as
			// they are for grid tiles.
			row_ClickedCube = int.Parse (split_str [0]);
			col_ClickedCube = int.Parse (split_str [1]);

			// The tapped tile goes in first, so a count of 2 or more means at least one neighbour
			// matched.
			list_ToDestroy.Add (name);

			//Check for OverFlow Exception and inside enclosed in try-catch
			ConnectedCubes ();
			// Started by name so that the coroutine can stop its own copies by name. The rest of
			// the tap continues after roughly 0.5 s of break frames.
			StartCoroutine ("Cube_Anim_Wait_Clicks");
			}
		}
		
	/// <summary>
	/// Called only at the end of the reverse animation. It applies a clear of two or more tiles,
	/// adds its size to the score and redraws base sprites, then runs the win and loss checks.
	/// Those checks also run after a lone tap, so spending the last click on it ends the level.
	/// </summary>
	void itemClickedPartTwo()
	{
		// A single tile is no clear: the board and score stay unchanged, and only the list is
		// emptied.
		if (list_ToDestroy.Count >= 2) {
				
			//outside of array logic
			ReplaceArray_ToDeleted_Cell ();

			// One point per tile in the clear. For example, a tap with two matches to the right
			// and one below clears 4 tiles and adds 4.
			score = score+((list_ToDestroy.Count));
			
			//Clears the list for new value of clicks
			list_ToDestroy.Clear();
			// Resets any tile still showing a break or swap frame to the base sprite for its code.
			// Local i and j are used, so the shared index fields are left alone.
			for (int i=0; i<rowLength; i++) {
				for (int j=0; j<colLength; j++) {
					
					if (arr [i, j] == 1) {

						if(Button[i,j].gameObject.GetComponent<UISprite>().spriteName != "boubble_green")
						{
							Button[i,j].gameObject.GetComponent<UISprite>().spriteName = "boubble_green";
						}
					}
					if (arr [i, j] == 2) {

						if(Button[i,j].gameObject.GetComponent<UISprite>().spriteName != "boubble_red")
						{
							Button[i,j].gameObject.GetComponent<UISprite>().spriteName = "boubble_red";
						}
					}
					if (arr [i, j] == 3) {
						
						if(Button[i,j].gameObject.GetComponent<UISprite>().spriteName != "boubble_blue")
						{
							Button[i,j].gameObject.GetComponent<UISprite>().spriteName = "boubble_blue";
						}
					}
					if (arr [i, j] == 4) {

						if(Button[i,j].gameObject.GetComponent<UISprite>().spriteName != "boubble_yellow")
						{
							Button[i,j].gameObject.GetComponent<UISprite>().spriteName = "boubble_yellow";
						}
					}
				}
			}
			// Updated only when a clear happened, since the score only changes then.
			label_ScoreLabel.text = ""+score;
		}

		else{
			//Clears the list for new value of clicks
			list_ToDestroy.Clear();
		}

		// A win needs the target score reached with clicks at exactly 0, so the level ends on
		// its last click, even one on a lone tile. The prompt checks keep a level that is already
		// decided from firing twice.
		if (!NGUITools.GetActive(object_LevelFailedSprite) && !NGUITools.GetActive(object_LevelCompletionSprite) && score >= target_score && target_clicks_number == 0) {
			// ScoreSubmission reads the score from RegularContent.score_1_50, so it must be stored
			// first.
			RegularContent.score_1_50 = score;
			ScoreSubmission();
		}

		// Loss is checked after the win test. A win opens a prompt or panel, and those prompt
		// checks then keep this branch from firing too.
		if (!NGUITools.GetActive(object_LevelFailedSprite) && !NGUITools.GetActive(object_LevelCompletionSprite) && target_clicks_number == 0 && score < target_score) {
			LevelFailed_Clicks_Prompt();
		}
		}
		
	//Smooth animation for cube breakages and change the prefab list
	IEnumerator Cube_Anim_Wait_Clicks(){
		// Each run waits 0.1 s, shows one frame and starts a fresh copy. Four frame runs plus the
		// closing run make about 0.5 s.
		yield return new WaitForSeconds (0.1f);
		
		//Changing Coloured Icon Array in the prefab Panel body
		if (list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length-1) {
			// With fewer than two tiles, this path is skipped and control passes straight to the
			// reverse coroutine, which skips as well. A lone tap therefore reaches
			// itemClickedPartTwo after about 0.15 s.
			COUNTER_ANIMATION++;
				for(int i=0 ; i<list_ToDestroy.Count;i++)
				{
					GameObject object_Break = GameObject.Find(list_ToDestroy[i]);
					//change size for respective green images
					object_Break.GetComponent<UISprite>().width = 70;
					object_Break.GetComponent<UISprite>().height = 70;
					// The frame set is chosen from the tapped cell's code, which stays unchanged
					// until itemClickedPartTwo. Every tile in the list shares that colour.
					if (arr [row_ClickedCube, col_ClickedCube ] == 1) {
						object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Green[COUNTER_ANIMATION];
					}
					if (arr [row_ClickedCube, col_ClickedCube] == 2) {
						object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Red[COUNTER_ANIMATION];
					}
					if (arr [row_ClickedCube, col_ClickedCube] == 3) {
						object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Blue[COUNTER_ANIMATION];
					}
					if (arr [row_ClickedCube, col_ClickedCube] == 4) {
						object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Yellow[COUNTER_ANIMATION];
					}
				}
				StartCoroutine ("Cube_Anim_Wait_Clicks");
			}
			else {
				// Resets the shared frame index so the reverse animation starts at frame 1.
				COUNTER_ANIMATION = 0;
				StopCoroutine("Cube_Anim_Wait_Clicks");
				StartCoroutine("Cube_Anim_Wait_Score_Reverse");
		}
	}
	
	//Neighbour check right, left, down, up 
	void ConnectedCubes(){
		
		// Finds straight runs only, one per direction from the tapped tile, not a flood fill. For
		// example, with row 2 reading G G R G and a tap on 2_0, only 2_1 is added,
		// last_eastRight_col_matched becomes 1 and last_westLeft_col_matched stays 0.
		row_original = row_ClickedCube;
		col_original = col_ClickedCube;
		try{
			
			// Each scan restores the tapped index before the next one starts, so their order does
			// not change the result.
			RightEast_NeighbourCheck ();
			LeftWest_NeighbourCheck ();
			DownSouth_NeighbourCheck ();
			UpNorth_NeighbourCheck ();
		}
		catch (Exception e){
			
		}
	}
	
	//Check in Right direction of the clicked cube
	void RightEast_NeighbourCheck(){
		// The bound is tested before the neighbour read, and && skips the read at the edge. Equal
		// steps chain, so every cell taken has the tapped colour.
		while (col_ClickedCube+1 < colLength && arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube,col_ClickedCube+1]){
			str =(row_ClickedCube + "_" + (col_ClickedCube+1) );
			list_ToDestroy.Add (str);
			col_ClickedCube++;
		}
		// The east end of the run, or the tapped column itself when nothing matched.
		last_eastRight_col_matched = col_ClickedCube;
		col_ClickedCube = col_original;
	}
	
	//Check in Left direction of the clicked cube
	void LeftWest_NeighbourCheck(){
		// Mirror of the east scan. It stops at column 0.
		while (col_ClickedCube-1 >= 0 && arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube,col_ClickedCube-1]){
			str =(row_ClickedCube + "_" + (col_ClickedCube-1));
			list_ToDestroy.Add (str);
			col_ClickedCube--;
		}
		// The west end of the run, or the tapped column when nothing matched.
		last_westLeft_col_matched = col_ClickedCube;
		col_ClickedCube = col_original;
	}
	
	//Check in South direction of the clicked cube
	void DownSouth_NeighbourCheck(){
		// Walks down the rows until the bottom row or a different code.
		while (row_ClickedCube+1 < rowLength && arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube+1, col_ClickedCube]){
			str =((row_ClickedCube+1) + "_" + col_ClickedCube);
			list_ToDestroy.Add (str);
			row_ClickedCube++;
		}
		// The bottom of the vertical run, which UpDown_NorthSouth_ArrayReplace fills first.
		last_southDown_row_matched = row_ClickedCube;
		row_ClickedCube = row_original;
	}
	
	//Check in North direction of the clicked cube
	void UpNorth_NeighbourCheck(){
		// Walks up the rows until row 0 or a different code.
		while (row_ClickedCube-1 >= 0 && arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube-1,col_ClickedCube]){
			str = ((row_ClickedCube-1) + "_" + col_ClickedCube);
			list_ToDestroy.Add (str);
			row_ClickedCube--;
		}
		// A value of 0 means the vertical run reaches the top row, and ReplaceArray_ToDeleted_Cell
		// uses this to pick its refill.
		last_northUP_row_matched = row_ClickedCube;
		row_ClickedCube = row_original;
	}
	
	//Change the array
	void ReplaceArray_ToDeleted_Cell(){
		// Picks a refill for the tapped column. If the vertical run stops below the top row, the
		// cells above it are shifted down. If it reaches row 0, the column span is rerolled in
		// place, and that path also handles side runs on row 0.
		if (last_northUP_row_matched != 0) {
			UpDown_NorthSouth_ArrayReplace ();
		} 
		else {
			WholeColumn_ArrayReplace();	
		}


		//Remove in North direction of the clickde cube 
		//Also include the whole row is minimum i.e. 
		if (row_ClickedCube != 0) {
			// These side refills run only when the tapped row is not 0. Each column of a side run
			// shifts down by one and gets one new top cell.
			if (last_eastRight_col_matched != col_ClickedCube) {
				RightEast_ArrayReplace ();
			}
			if (last_westLeft_col_matched != col_ClickedCube) {
				LeftWest_ArrayReplace ();	
			}
		}
		
	}
	
	//Remove in South and North direction of the clicked cube
	void UpDown_NorthSouth_ArrayReplace(){
		// Copies the cell above the run into the run's bottom, moving both ends up by one each
		// time until the top end is 0. For example, with a run on rows 3 to 4: rows 2, 1 and 0
		// move to 4, 3 and 2, then rows 1 and 0 are rerolled.
		while (last_northUP_row_matched > 0) {
			// A tap with no vertical match has both ends on the tapped row, so only the tapped
			// cell is dropped out of the column.
			arr [last_southDown_row_matched, col_ClickedCube] = arr [last_northUP_row_matched - 1, col_ClickedCube];

				//Check conditional state for each CellPlacement
				if (arr [last_southDown_row_matched, col_ClickedCube] == 1) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_green";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
					Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Green";
				}
				if (arr [last_southDown_row_matched, col_ClickedCube] == 2) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_red";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Red";
				}
				if (arr [last_southDown_row_matched, col_ClickedCube] == 3) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_blue";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Blue";
				}
				if (arr [last_southDown_row_matched, col_ClickedCube] == 4) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_yellow";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
				}
				// Both ends move together, so the gap between them stays the run's length.
				last_northUP_row_matched--;
				last_southDown_row_matched--;
		}
		// completion of array replace in vertical manner
		// start for random generation of the array
		while (last_southDown_row_matched >= 0) {
			
				// The rows left above the shifted cells, from the current bottom end up to row 0,
				// get new random codes. Their number equals the run's length.
				int_Random = UnityEngine.Random.Range (1, 5);
				arr [last_southDown_row_matched, col_ClickedCube] = int_Random;

				//Check conditional state for each CellPlacement
				if (arr [last_southDown_row_matched, col_ClickedCube] == 1) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_green";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
					Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Green";
				}
				if (arr [last_southDown_row_matched, col_ClickedCube] == 2) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_red";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Red";
				}
				if (arr [last_southDown_row_matched, col_ClickedCube] == 3) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_blue";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Blue";
				}
				if (arr [last_southDown_row_matched, col_ClickedCube] == 4) {
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_yellow";
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_southDown_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
				}
				last_southDown_row_matched--;
			}
		}
	
	//Remove in Right direction of the clicked cube
	void RightEast_ArrayReplace(){
		// For each column from the east end back to just past the tapped column, it shifts that
		// column down by one from the tapped row, then rerolls row 0. The caller only runs it when
		// the tapped row is above 0.
		int row_temp = 0;
		while (last_eastRight_col_matched > col_ClickedCube) {
			while (row_ClickedCube > 0) {

					// Cell (r, c) takes the code from (r-1, c), walking up from the tapped row.
					// For example, with a tapped row of 3: 2 to 3, 1 to 2, 0 to 1.
					arr [row_ClickedCube,last_eastRight_col_matched] = arr [row_ClickedCube -1, last_eastRight_col_matched];
				
					//Check conditional state for each CellPlacement
					if (arr [row_ClickedCube,last_eastRight_col_matched] == 1) {
						GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_green";
						GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
						GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
					    Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Green";
				}
				if (arr [row_ClickedCube,last_eastRight_col_matched] == 2) {
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_red";
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Red";
				}
				if (arr [row_ClickedCube,last_eastRight_col_matched] == 3) {
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_blue";
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Blue";
				}
				if (arr [row_ClickedCube,last_eastRight_col_matched] == 4) {
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_yellow";
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((row_ClickedCube +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
					// Left at 1 when the inner loop ends, so the loop below rerolls exactly row 0.
					row_temp = row_ClickedCube;
					row_ClickedCube--;
				}

			for (; row_temp > 0; row_temp--) {

					int_Random = UnityEngine.Random.Range (1, 5);
					arr [row_temp - 1, last_eastRight_col_matched] = int_Random;

					//Check conditional state for each CellPlacement
					if (arr [row_temp - 1, last_eastRight_col_matched] == 1) {
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_green";
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp - 1, last_eastRight_col_matched].gameObject.tag = "Green";
				}
				if (arr [row_temp - 1, last_eastRight_col_matched] == 2) {
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_red";
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp - 1, last_eastRight_col_matched].gameObject.tag = "Red";
				}
				if (arr [row_temp - 1, last_eastRight_col_matched] == 3) {
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_blue";
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp - 1, last_eastRight_col_matched].gameObject.tag = "Blue";
				}
				if (arr [row_temp - 1, last_eastRight_col_matched] == 4) {
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_yellow";
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp - 1, last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
			}
			last_eastRight_col_matched--;
			// Restores the tapped row for the next column's shift.
			row_ClickedCube = row_original;
		}
	}
	
	//Remove in Left direction  of the clicked cube
	void LeftWest_ArrayReplace(){
		// Mirror of RightEast_ArrayReplace for columns from the west end up to just before the
		// tapped column.
		int row_temp = 0;
		while (last_westLeft_col_matched < col_ClickedCube) {
			while (row_ClickedCube > 0) {

					arr [row_ClickedCube,last_westLeft_col_matched] = arr [row_ClickedCube -1, last_westLeft_col_matched];
				
					//Check conditional state for each CellPlacement
					if (arr [row_ClickedCube,last_westLeft_col_matched] == 1) {
						GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_green";
						GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
						GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
					    Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Green";
				}
				if (arr [row_ClickedCube,last_westLeft_col_matched] == 2) {
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_red";
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Red";
				}
				if (arr [row_ClickedCube,last_westLeft_col_matched] == 3) {
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_blue";
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				if (arr [row_ClickedCube,last_westLeft_col_matched] == 4) {
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_yellow";
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((row_ClickedCube +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
					row_temp = row_ClickedCube;
					row_ClickedCube--;
				}
			
			// Rerolls row 0 of this column, the one cell left empty by the shift.
			for (; row_temp > 0; row_temp--) {

					int_Random = UnityEngine.Random.Range (1, 5);
					arr [row_temp-1, last_westLeft_col_matched] = int_Random;

					//Check conditional state for each CellPlacement
					if (arr [row_temp-1, last_westLeft_col_matched] == 1) {
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_green";
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp-1, last_westLeft_col_matched].gameObject.tag = "Green";
				}
				if (arr [row_temp-1, last_westLeft_col_matched] == 2) {
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_red";
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp-1, last_westLeft_col_matched].gameObject.tag = "Red";
				}
				if (arr [row_temp-1, last_westLeft_col_matched] == 3) {
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_blue";
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp-1, last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				if (arr [row_temp-1, last_westLeft_col_matched] == 4) {
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_yellow";
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
				    GameObject.Find(((row_temp-1) +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
				    Button[row_temp-1, last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
			}
			last_westLeft_col_matched++;
			row_ClickedCube = row_original;
		}
	}
	
	//Remove in each column basis
	void WholeColumn_ArrayReplace(){
		// The side ends are saved so they can be restored after this method walks them.
		int right_side_migration = last_eastRight_col_matched;
		int left_side_migration = last_westLeft_col_matched;
		// The vertical run reaches row 0 here, so nothing lies above it to shift down: every cell
		// of the run is rerolled in place.
		while (last_northUP_row_matched <= last_southDown_row_matched) {
			int_Random = UnityEngine.Random.Range (1, 5);
			arr [(last_northUP_row_matched), col_ClickedCube] = int_Random;

				//Check conditional state for each CellPlacement
				if (arr [(last_northUP_row_matched), col_ClickedCube] == 1) {
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_green";
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[(last_northUP_row_matched), col_ClickedCube].gameObject.tag = "Green";
				}
				if (arr [(last_northUP_row_matched), col_ClickedCube] == 2) {
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_red";
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[(last_northUP_row_matched), col_ClickedCube].gameObject.tag = "Red";
				}
				if (arr [(last_northUP_row_matched), col_ClickedCube] == 3) {
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_blue";
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[(last_northUP_row_matched), col_ClickedCube].gameObject.tag = "Blue";
				}
				if (arr [(last_northUP_row_matched), col_ClickedCube] == 4) {
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().spriteName = "boubble_yellow";
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().width = 50;
				    GameObject.Find((last_northUP_row_matched +"_"+ col_ClickedCube)).GetComponent<UISprite>().height = 50;
				    Button[(last_northUP_row_matched), col_ClickedCube].gameObject.tag = "Yellow";
				}
				last_northUP_row_matched++;
		}
		// The loop leaves the top end one past the bottom end. It is reset to 0 and then used as
		// the row index for the row 0 refills below.
		last_northUP_row_matched = 0;

		// A tap on row 0 has its side runs handled here, because ReplaceArray_ToDeleted_Cell skips
		// its side refill for row 0. For example, a tap on 0_2 with a run to 0_4 rerolls 0_4 and
		// then 0_3.
		if (row_ClickedCube == 0) {
					while (last_eastRight_col_matched > col_ClickedCube) {

							int_Random = UnityEngine.Random.Range (1, 5);
							arr [ last_northUP_row_matched,last_eastRight_col_matched] = int_Random;

							//Check conditional state for each CellPlacement
							if (arr [ last_northUP_row_matched,last_eastRight_col_matched] == 1) {
						    	GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_green";
						    	GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
						   		GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Green";
						}
						if (arr [ last_northUP_row_matched,last_eastRight_col_matched] == 2) {
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_red";
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Red";
						}
						if (arr [ last_northUP_row_matched,last_eastRight_col_matched] == 3) {
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_blue";
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Blue";
						}
						if (arr [ last_northUP_row_matched,last_eastRight_col_matched] == 4) {
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().spriteName = "boubble_yellow";
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().width = 50;
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_eastRight_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Yellow";
						}
							last_eastRight_col_matched--;
					}
					// Restores the east end after walking it back to the tapped column.
					last_eastRight_col_matched = right_side_migration;

					while (last_westLeft_col_matched < col_ClickedCube) {

							int_Random = UnityEngine.Random.Range (1, 5);
							arr [ last_northUP_row_matched,last_westLeft_col_matched] = int_Random;

							//Check conditional state for each CellPlacement
							if (arr [ last_northUP_row_matched,last_westLeft_col_matched] == 1) {
						    	GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_green";
						    	GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
						    	GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Green";
						}
						if (arr [ last_northUP_row_matched,last_westLeft_col_matched] == 2) {
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_red";
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Red";
						}
						if (arr [ last_northUP_row_matched,last_westLeft_col_matched] == 3) {
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_blue";
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Blue";
						}
						if (arr [ last_northUP_row_matched,last_westLeft_col_matched] == 4) {
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().spriteName = "boubble_yellow";
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().width = 50;
						    GameObject.Find(( last_northUP_row_matched +"_"+ last_westLeft_col_matched)).GetComponent<UISprite>().height = 50;
						    Button[ last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Yellow";
						}
							last_westLeft_col_matched++;
					}
					last_westLeft_col_matched = left_side_migration;
				}
	}
	
	//Back to gameScreen from mainMenu
	void Back_From_GameScreen(){
		// Loads the "test" scene.
		Application.LoadLevel("test");
	}
	
	//Level complete prompt upon won
	
	void LevelCompletePrompt(){

		// Only the first completion writes a 1 into this level's entry and saves the whole array
		// under "LevelArray".
		if (RegularContent.LevelArray[RegularContent.level_clicked] == 0) {
			
			RegularContent.LevelArray[RegularContent.level_clicked] = 1;
			PlayerPrefsX.SetIntArray("LevelArray", RegularContent.LevelArray);
		}
		_isInputLocked = true;
		NGUITools.SetActive (object_LevelCompletionSprite, true);

	}
	
	
	//Event trigger for Next level 
	void  Button_Replay_Clicks(){
		// Both sizes come back from RegularContent, which Start reads again after the reload.
		rowLength = RegularContent.row_NumberSelection;
		colLength = RegularContent.column_NumberSelection;
		Application.LoadLevel("cubegameClicks");
	}
	
	/// <summary>
	/// Saves the size and raises the targets by 40 score and 10 clicks for the next level. For
	/// example, targets of 120 score and 30 clicks become 160 and 40. At level 36 they are set to
	/// 40 score, 10 clicks and 30 time, and the "cubegame" scene loads instead.
	/// </summary>
	void  Button_Next_Clicks(){
		RegularContent.row_NumberSelection = rowLength;
		RegularContent.column_NumberSelection = colLength;
		RegularContent.level_clicked++;
		RegularContent.targetScore_accordingTo_level += 40;
		RegularContent.targetClicks_accordingTo_Level += 10;
	    if (RegularContent.level_clicked == 36)
        {
            RegularContent.targetTime_accordingTo_Level = 30;
            RegularContent.targetClicks_accordingTo_Level = 10;
            RegularContent.targetScore_accordingTo_level = 40;
            Application.LoadLevel("cubegame");
        }
        else
        {
			Application.LoadLevel("cubegameClicks");
		}
	}
	
	/// <summary>
	/// Loads the "test" scene.
	/// </summary>
	void Button_Menu(){
		Application.LoadLevel("test");
	}
	
	//Prompt Sprite for GameOver upon clicks exhausted
	void LevelFailed_Clicks_Prompt(){
		// Locks input so the board stays frozen behind the prompt.
		_isInputLocked = true;
		NGUITools.SetActive (object_LevelFailedSprite, true);
	}
	
	//ButtonMessage trigger upon mouseButton down for LevelFailed Menu Clicks
	void Button_Menu_failed(){
		Application.LoadLevel ("test");
	}
	
	//Clicks to pause the game 
	void Button_Pause(){
		// Same steps as the Escape path in Update.
		_isInputLocked = true;
		NGUITools.SetActive (object_PausePromptSprite, true);
	}
	
	/// <summary>
	/// Hides the pause prompt; the lock follows the rule below.
	/// </summary>
	void Button_Resume(){
		// A clear still animating keeps the lock until it ends.
		_isInputLocked = list_ToDestroy.Count > 0;
		NGUITools.SetActive (object_PausePromptSprite, false);
	}
	
	void Button_Menu_Pause(){
		Application.LoadLevel ("test");
	}
	
	void  Button_Replay_failed_clicks(){
		Application.LoadLevel("cubegameClicks");
	}
	
	//Submit Score
	void Button_SubmitScore_Clicks(){
		// Opens the submit panel and calls SetStart on the SubmitScoreUI attached to the "UI Root"
		// object.
		NGUITools.SetActive (object_Panel_SubmitBoard, true);
		GameObject.Find ("UI Root").transform.GetComponent<SubmitScoreUI> ().SetStart ();
	}
	
	//if condition state
	void None_Match_Condition(){
		// Counts equal orthogonal neighbours over the whole board, checking each bound before
		// reading. If the count is 0, no tap can clear two tiles, so input is locked and the board
		// is rerolled after an animation. For example, a 2 by 2 board of codes 1 2 / 3 4 counts 0.
		isMatchCounter = 0;
		for (i = 0; i < rowLength; i++) {
			for (j = 0; j < colLength; j++) {
				try{
						if (j+1 < colLength ) {
							if (arr[i,j] == arr[i,j+1]){
							_isMatched_Right = true;
							isMatchCounter++;
							}
							else{
							_isMatched_Right = false;
							}
						}
						
						if (j-1 >= 0 ) {
							if (arr[i,j] == arr[i,j-1]){
							_isMatched_Left = true;
							isMatchCounter++;
							}
							else{
							_isMatched_Left = false;
							}
						}
						
						if (i+1 < rowLength ) {
							if (arr[i,j] == arr[i+1,j]){
							_isMatched_Down = true;
							isMatchCounter++;
							}
							else{
							_isMatched_Down = false;
							}
						}
						
						if (i-1 >= 0 ) {
							if (arr[i,j] == arr[i-1,j]){
							_isMatched_Up = true;
							isMatchCounter++;
							}
							else{
							_isMatched_Up = false;
							}
						}
						
						if (!_isMatched_Right && !_isMatched_Left && !_isMatched_Down && _isMatched_Up) {
						}
					}
					catch (Exception e){
				}
			}
		}
		// Called after every tap, including lone taps, so a board with no moves is caught before
		// the next one.
		if (isMatchCounter == 0) {
			_isInputLocked = true;
			StartCoroutine("Cube_Anim_Regenerate");
		}
	}
	
	//Regeneration of Cells in a Puzzle
	void Regenerate_Array(){
		// Gives every cell a new code. The new board is tested again only at the end of the next
		// tap.
		for (i = 0 ; i < rowLength ; i++) {
			for (j = 0 ; j < colLength ; j++) {
				int_Random = UnityEngine.Random.Range (1, 5);
				arr [i, j] = int_Random;
				if (arr [i, j] == 1) {
					GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_green";
					Button[i,j].gameObject.tag = "Green";
				}
				if (arr [i, j] == 2) {
				    GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_red";
					Button[i,j].gameObject.tag = "Red";
				}
				if (arr [i, j] == 3) {
				    GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_blue";
					Button[i,j].gameObject.tag = "Blue";
				}
				if (arr [i, j] == 4) {
				    GameObject.Find((i +"_"+ j)).GetComponent<UISprite>().spriteName = "boubble_yellow";
					Button[i,j].gameObject.tag = "Yellow";
				} 
			}
		}
	}
	
	//Smooth animation for cube breakages and change the prefab list
	IEnumerator Cube_Anim_Wait_Score_Reverse(){
		// Each run waits 0.05 s and shows the next swap frame on the cleared tiles, the same
		// four-step pattern as the break frames.
		yield return new WaitForSeconds (0.05f);
		
		//Changing Coloured Icon Array in the prefab Panel body
		if (list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length-1) {
			// This list is still filled here. It is emptied only in itemClickedPartTwo below.
			COUNTER_ANIMATION++;
				for(int i=0 ; i<list_ToDestroy.Count;i++)
				{
					GameObject object_Break_Reverse = GameObject.Find(list_ToDestroy[i]);
					//change size for respective green images
					object_Break_Reverse.GetComponent<UISprite>().width = 70;
					object_Break_Reverse.GetComponent<UISprite>().height = 70;
					// Swap frames are drawn on the same 70-unit tiles as the break frames.
					object_Break_Reverse.GetComponent<UISprite>().spriteName = cube_Animation_Swap[COUNTER_ANIMATION];
				}
			
			StartCoroutine ("Cube_Anim_Wait_Score_Reverse");
		}
		else {
			COUNTER_ANIMATION = 0;
			StopCoroutine("Cube_Anim_Wait_Score_Reverse");

			// The order matters here. Input is released first, then the clear and score are
			// applied and the board is tested for moves, so that the end of the level or a
			// regeneration can lock it again.
			_isInputLocked = false;
			itemClickedPartTwo();
			None_Match_Condition ();
		}
	}
	
	//Smooth animation for cube breakages and change the prefab list
	IEnumerator Cube_Anim_Regenerate(){
		// Shows the swap frames on every tile, every 0.1 s, then rerolls the board and unlocks
		// input.
		yield return new WaitForSeconds (0.1f);
		
		//Changing Coloured Icon Array in the prefab Panel body
		if (COUNTER_ANIMATION < cube_Animation_Green.Length-1) {
			// The frame index starts at 0 here, because the reverse coroutine reset it before
			// calling None_Match_Condition.
			COUNTER_ANIMATION++;
			for (i = 0 ; i < rowLength ; i++) {
				for (j = 0 ; j < colLength ; j++) {
					// Thread.Sleep blocks the main thread for 5 ms per tile. A 6 by 6 board adds
					// 180 ms to each of the four frames.
					Thread.Sleep(5);
					GameObject object_Break_Regenerate = GameObject.Find((i +"_"+ j));
					object_Break_Regenerate.GetComponent<UISprite>().spriteName = cube_Animation_Swap[COUNTER_ANIMATION];
				}
			}
			
			StartCoroutine ("Cube_Anim_Regenerate");
		}
		else {
			COUNTER_ANIMATION = 0;
			StopCoroutine("Cube_Anim_Regenerate");
			// The board is rerolled before input is released, so no tap lands mid-animation.
			Regenerate_Array();
			_isInputLocked = false;
		}
	}
	
	/// <summary>
	/// Compares the winning score with the best one saved under "Old_Score". A first positive
	/// score, or any higher one, is saved and opens the submit panel. Otherwise the completion
	/// prompt is shown. For example, with 120 saved, 150 opens the panel and 100 shows the prompt.
	/// </summary>
	void ScoreSubmission(){
		
		// Without the key, a score of 0 takes the else branch. There PlayerPrefs.GetInt returns 0,
		// 0 > 0 is false, and the completion prompt is shown.
		if (!PlayerPrefs.HasKey ("Old_Score") && RegularContent.score_1_50 > 0) {
			PlayerPrefs.SetInt ("Old_Score", (RegularContent.score_1_50));
			SetSubmitScore_On();
		}

		else {
			// Only reached when the key exists, or when the score is 0 and nothing is saved.
			old_score = PlayerPrefs.GetInt("Old_Score");
			
			if(RegularContent.score_1_50 > old_score){
				PlayerPrefs.SetInt ("Old_Score", (RegularContent.score_1_50));
				SetSubmitScore_On();
			}
			else{
				SetSubmitScore_Off();
			}
		}
	}

	/// <summary>
	/// Shows the submit panel in place of the completion prompt. Escape in Update can close the
	/// panel, but the lock stays set, so the board remains frozen.
	/// </summary>
	public void SetSubmitScore_On(){
		_isInputLocked = true;
		NGUITools.SetActive (object_Panel_SubmitBoard, true);
		NGUITools.SetActive (object_LevelCompletionSprite, false);
		GameObject.Find ("UI Root").transform.GetComponent<SubmitScoreUI> ().SetStart ();
	}

	/// <summary>
	/// Hides the submit panel, marks and saves the level entry the same way as LevelCompletePrompt,
	/// and shows the completion prompt.
	/// </summary>
	public void SetSubmitScore_Off(){
		NGUITools.SetActive (object_Panel_SubmitBoard, false);
		
		if (RegularContent.LevelArray[RegularContent.level_clicked] == 0) {
			
			RegularContent.LevelArray[RegularContent.level_clicked] = 1;
			PlayerPrefsX.SetIntArray("LevelArray", RegularContent.LevelArray);
		}
		_isInputLocked = true;
		NGUITools.SetActive (object_LevelCompletionSprite, true);
	}
}
