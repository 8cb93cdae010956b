/*
 * Runs a timed level of a tap-to-clear grid game: Start reads the grid size, target score and time
 * limit from RegularContent, builds a grid of randomly coloured tiles named "row_col", and starts
 * a once-per-second countdown. A tap is turned back into grid coordinates from the tile's name.
 * The straight runs of equal values to the right, left, below and above are collected, and two
 * chained animation coroutines play before itemClickedPartTwo refills the grid and adds the run
 * length to the score. After each move the grid is scanned for equal neighbours, and a board with
 * none is animated and rerolled. Update handles Escape for pause, resume and closing the submit
 * board, and when the shared countdown reaches zero it either starts high-score submission or
 * shows the failure prompt. The steps pass their state through instance fields, chiefly arr,
 * list_ToDestroy, the last-matched indices and _isInputLocked, so each step relies on what the
 * previous one left there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System;

/// <summary>
/// Each tile's UIButtonMessage is pointed at UIRoot in ArrayGenerator, and nothing in this class
/// calls itemClicked directly, so tile taps arrive as messages by method name.
/// </summary>
public class test_Time : MonoBehaviour {//UI
	
	/// <summary>
	/// Pausing with Escape needs this sprite to be active, and the user grid option swaps its
	/// sprite for a different background.
	/// </summary>
	GameObject object_GameScreenSprite_Time;

	//--Score2
	GameObject object_score_label;
	GameObject object_TargetScoreLabel;
	UILabel label_ScoreLabel;
	UILabel label_TargetScoreLabel;
	/// <summary>
	/// Sum of the run lengths cleared this level. It is compared with target_score only once, when
	/// the countdown reaches zero.
	/// </summary>
	int score;
	int target_score;

	//--Total Levels.
	GameObject object_LevelLabel;
	UILabel label_LevelLabel;
	int level;

	/// <summary>
	/// These overlays, together with the submit board, decide through their active state what
	/// Escape does in Update.
	/// </summary>
	GameObject object_LevelCompletionSprite;
	GameObject object_LevelFailedSprite;
	GameObject object_PausePromptSprite;

	//This will load the grid accordingly what we select on options
	bool isDefaultClicked=false;
	/// <summary>
	/// Copied from RegularContent in Start and reset to false once the grid size has been read.
	/// </summary>
	bool isUserClicked=false;
	//---

	//--Timer Text
	GameObject object_TimerLabel;
	UILabel label_TimerLabel_Time;
	bool isTimerWorks=false;
	/// <summary>
	/// The level's time limit as it was when Start ran, before iewait starts counting down the
	/// shared static. Replay restores it, and Next adds 30 to it.
	/// </summary>
	int timervalue;

	/// <summary>
	/// Set from a tap until the clear animation ends, during a board regeneration, and while a
	/// pause, completion or failure prompt is shown. itemClicked ignores taps while it is true.
	/// </summary>
	bool _isInputLocked=false;
	/// <summary>
	/// The lock state saved on pause, so resuming does not unlock a move or regeneration that the
	/// pause froze halfway.
	/// </summary>
	bool _isPauseCheck=false;

	/// <summary>
	/// Names ("row_col") of the cells in the current run, with the clicked cell first. Its Count
	/// gates the animation (at least 2) and is also the score gain.
	/// </summary>
	private List<string> list_ToDestroy = new List<string>();

	int rowLength;
	/// <summary>
	/// i and j are fields, not locals, and ArrayGenerator, Regenerate_Array and
	/// None_Match_Condition all loop on them. None of these may run inside another's loop.
	/// </summary>
	int i;/* given row size*/
	int colLength;
	int j;/* given column size*/

	//using 2d array to store all buttons [rowLength,colLength]
	private GameObject[,] Button;

	int int_Random;//store randomly generated number.

	//Referencing for the up,down,left,right
	int row_ClickedCube;
	/// <summary>
	/// The neighbour scans move these as cursors and reset them from row_original and col_original.
	/// RightEast_ArrayReplace and LeftWest_ArrayReplace also step row_ClickedCube down and restore
	/// it.
	/// </summary>
	int col_ClickedCube;

	/// <summary>
	/// Holds 1 to 4 per cell, mapped to green, red, blue and yellow sprites and tags. Matching and
	/// refilling read arr, and the sprites are rewritten to follow it.
	/// </summary>
	int[,] arr;//2d array to hold all values.
	/// <summary>
	/// The clicked cell, saved by ConnectedCubes. The column refills rely on it still holding the
	/// clicked row when itemClickedPartTwo runs after the animations.
	/// </summary>
	int row_original;
	int col_original;

	//last matched rows,cols--used for destroying whole blocks in (row/col) except the clicked one.
	int last_northUP_row_matched;
	int last_southDown_row_matched;
	int last_westLeft_col_matched;
	int last_eastRight_col_matched;
	string str;

	//-To track the location of each row and col button.
	Vector3[,] ButtonPosition;

	//-Panel used for grouping the buttons.
	GameObject PanelTransfom;
	
	public GameObject UIRoot;
	public GameObject UIGrid;

	/// <summary>
	/// Local offset of the grid panel, set by CheckRow_Column. Despite the names, row_x depends on
	/// the column count and column_y on the row count.
	/// </summary>
	float row_x=113, column_y=-150;

	//Used to add score on submit board.
	bool isScoreToSubmit=true;

	/// <summary>
	/// The high-score submit panel. Escape in Update closes it, and SetSubmitScore_On opens it.
	/// </summary>
	GameObject object_Panel_SubmitBoard;

	/// <summary>
	/// Indexed by COUNTER_ANIMATION after it is incremented, so only entries 1 to 4 of each array
	/// are shown.
	/// </summary>
	string[] cube_Animation_Green={"ani_1_green","ani_2_green","ani_3_green","ani_4_green","blue_5"};
	string[] cube_Animation_Red={"ani_1_red","bubble_red_1","bubble_red_2","bubble_red_3","blue_5"};
	string[] cube_Animation_Blue={"boubble_blue","boubble_blue_1","boubble_blue_2","boubble_blue_3","blue_5"};
	string[] cube_Animation_Yellow={"ani_1_yellow","boubble_blur_yellow_1","boubble_blur_yellow_2","boubble_blur_yellow_3","blue_5"};
	/// <summary>
	/// Frame index shared by the three animation coroutines. Each coroutine resets it to 0 when it
	/// finishes, and they run one after another, so they do not interleave.
	/// </summary>
	int COUNTER_ANIMATION=0;





	bool _isMatched_Right;
	bool _isMatched_Left;
	bool _isMatched_Up;
	bool _isMatched_Down;

	int isMatchCounter;

	/// <summary>
	/// Frames used by both the shrink-back stage of a clear and the whole-board regeneration
	/// animation.
	/// </summary>
	string[] cube_Animation_Swap={"blue_5","ani_1","ani_2","ani_3","ani_4"};

	int COUNTER=0;

	int old_score;

	/// <summary>
	/// The timer coroutine is started before anything else, and timervalue is captured before
	/// iewait can decrement the shared static. The scene objects are then looked up by exact name,
	/// so each one must exist in the scene.
	/// </summary>
	void Start () {
		//---Timer Label
		timervalue = RegularContent.targetTime_accordingTo_Level;
		// WaitForSeconds uses scaled time, so the first tick comes one second later, and setting
		// Time.timeScale to 0 also stops the countdown.
		StartCoroutine ("iewait");



		//---Grid Access according to the clicked Option.
		isDefaultClicked=RegularContent._IsDefault;
		isUserClicked=RegularContent._IsUser;

		//---Object Change.
		object_GameScreenSprite_Time=GameObject.Find("GameScreenSprite");

		// Both options read the same size fields. If neither flag is set, rowLength and colLength
		// stay 0, the arrays below are empty and no tiles are built.
		if (isDefaultClicked) {
			rowLength=RegularContent.row_NumberSelection;
			colLength=RegularContent.column_NumberSelection;
			isDefaultClicked=false;
		}
		else if(isUserClicked){
			rowLength=RegularContent.row_NumberSelection;
			colLength=RegularContent.column_NumberSelection;
			object_GameScreenSprite_Time.GetComponent<UISprite>().spriteName="halloween2";
			isUserClicked=false;
		}

		//-Call 2D array here once we have the size of the box
			Button = new GameObject[rowLength,colLength];
			arr = new int[rowLength, colLength];
			ButtonPosition=new Vector3[rowLength,colLength];
		//---

		//Access Label-->sprite_scorelabel
		object_score_label=UnityEngine.GameObject.Find("ScoreLabel");
		object_TargetScoreLabel=UnityEngine.GameObject.Find("TargetScoreLabel");
		object_LevelLabel=UnityEngine.GameObject.Find("LevelLabel");
		object_PausePromptSprite=UnityEngine.GameObject.Find("PausePromptSprite");
		object_LevelCompletionSprite=GameObject.Find("LevelCompletionSprite");
		object_LevelFailedSprite=GameObject.Find("LevelFailedSprite");
		object_Panel_SubmitBoard=GameObject.Find("Panel - SubmitBoard");
		object_TimerLabel=GameObject.Find("TimerLabel");
		label_TimerLabel_Time=object_TimerLabel.GetComponent<UILabel>();


		//Get the object's UiLabel component.
		label_ScoreLabel=object_score_label.GetComponent<UILabel>();
		label_TargetScoreLabel=object_TargetScoreLabel.GetComponent<UILabel>();
		label_LevelLabel=object_LevelLabel.GetComponent<UILabel>();


		PanelTransfom=GameObject.Find("UIGrid");


		target_score=RegularContent.targetScore_accordingTo_level;
		label_TargetScoreLabel.text=""+target_score;
		label_LevelLabel.text=""+RegularContent.level_clicked;

		// The label starts at the full limit, and Update then mirrors the countdown every frame.
		label_TimerLabel_Time.text=""+RegularContent.targetTime_accordingTo_Level;


		//-Handle the position of grid panel accroding to the grid size|r|c|.
		CheckRow_Column(rowLength,colLength);
		//. change panel position accroding to the grid size|r|c|.
		PanelTransfom.transform.localPosition=new Vector3(row_x,column_y,0);


	

		//whatever the x,y value are, here we are using the Array as a connector
		//to intsantiate all prefabs
		ArrayGenerator ();
		//-------

		//- first level, show none label.
		NGUITools.SetActive (object_LevelCompletionSprite, false);
		// The overlays are hidden only after the Find calls above, because GameObject.Find returns
		// active objects only. They must therefore start enabled in the scene.
		NGUITools.SetActive (object_LevelFailedSprite, false);
		NGUITools.SetActive (object_PausePromptSprite, false);
		NGUITools.SetActive (object_Panel_SubmitBoard, false);


	}

	/// <summary>
	/// Picks the panel offset from the grid size. For example, 6 rows and 5 columns give column_y
	/// -80 and row_x 78. Row counts outside 4 to 10 fall to y 50, and column counts outside 4 to 7
	/// fall to x 8.
	/// </summary>
	void CheckRow_Column(int r, int c){

		switch(r){
		case 4: column_y=-120; break; 
		case 5: column_y=-100; break;
		case 6: column_y=-80; break;
		case 7: column_y=-60; break;
		case 8: column_y=-40; break;
		case 9: column_y=-20; break;
		case 10: column_y=0; break;
		default:column_y=50;break;
		}

		switch(c){
		case 4: row_x=113;break;
		case 5: row_x=78;break;
		case 6: row_x=43;break;
		case 7: row_x=8;break;
		default: row_x=8; break;
		}		
		

	}

	/// <summary>
	/// The Escape branches are exclusive, so one key press does at most one of pause, resume or
	/// close-board per frame. The end-of-time check runs every frame regardless.
	/// </summary>
	void Update () {

			// A pause starts only from the plain game screen, with no prompt or submit board
			// visible.
			if ((NGUITools.GetActive (object_GameScreenSprite_Time))
			    && (!(NGUITools.GetActive (object_PausePromptSprite)))
			    && (!(NGUITools.GetActive (object_LevelCompletionSprite)))
			    && (!(NGUITools.GetActive (object_LevelFailedSprite)))
			    && (!(NGUITools.GetActive (object_Panel_SubmitBoard)))
			    && Input.GetKeyDown (KeyCode.Escape)) {
				
				// Locks tile clicks while paused; resuming puts back the lock as it was, since a
				// move or regeneration frozen by the pause still holds it.
				_isPauseCheck = _isInputLocked;
				_isInputLocked = true;
				// to freeze the game.
				Time.timeScale = 0;
				NGUITools.SetActive (object_PausePromptSprite, true);
			}

			//Resume Game Play.
			else if ((NGUITools.GetActive (object_PausePromptSprite))
			         && (!(NGUITools.GetActive (object_Panel_SubmitBoard)))
			         && Input.GetKeyDown (KeyCode.Escape)) {

				// The pre-pause lock is restored rather than cleared, mirroring Button_Resume.
				_isInputLocked = _isPauseCheck;
				Time.timeScale = 1;
				NGUITools.SetActive (object_PausePromptSprite, false);
			} else if ((NGUITools.GetActive (object_Panel_SubmitBoard))
			           && Input.GetKeyDown (KeyCode.Escape)) {

				// Closing the submit board with Escape leaves Time.timeScale and the input lock as
				// they were.
				NGUITools.SetActive (object_Panel_SubmitBoard, false);
			}


		// RegularContent.targetTime_accordingTo_Level is the live countdown, which iewait
		// decrements.
		label_TimerLabel_Time.text=""+RegularContent.targetTime_accordingTo_Level;

		//Check if Gameplay limit(time) Interval is end.
		if(RegularContent.targetTime_accordingTo_Level==0 && isScoreToSubmit==true ){
			// Meeting the target exactly counts as a pass. For example, with a target of 40, a
			// score of 40 goes to submission. isScoreToSubmit is cleared first, so this runs once
			// even though the timer stays at 0.
			if(score>=target_score){
				isScoreToSubmit=false;
				// ScoreSubmission reads the score from this static, not from the score field.
				RegularContent.score_1_50=score;
				ScoreSubmission();
			}
			else if(score<target_score)
			{
				isScoreToSubmit=false;
				LevelFailed_Timer_Prompt();
			}
		
		}
	}

	/// <summary>
	/// Builds one tile per cell at local (10 + 60*j, 20 - 60*i). For example, cell 2_3 sits at
	/// (190, -100). The tile's name "i_j" is the only link between a GameObject and its grid cell,
	/// used both by itemClicked and by every GameObject.Find below.
	/// </summary>
	void ArrayGenerator(){

		int x=10, y=20;


		for (/*loop1*/
				i = 0; i < rowLength; i++) {//row size
			for (/*loop2*/
				j = 0; j < colLength; j++) {//column size
				
				// The integer overload of Random.Range excludes the upper bound, so values are 1
				// to 4.
				int_Random = UnityEngine.Random.Range (1, 5);
				//random number accepted is from 1 to 4



				//this arr to store random number gen which we can access later
				arr [i, j] = int_Random;

				//Instantiate one button at a time, addChild will only add that one btn not a array of btn.
				Button [i, j] = Instantiate (Resources.Load ("Prefab/PrefabLabel"), Vector3.zero, Quaternion.identity) as GameObject;
				//this name store the location
				Button [i, j].gameObject.name = i.ToString () + "_" + j.ToString ();


				//-Attach to its parent panel.
				Button [i, j].gameObject.transform.parent = this.UIGrid.transform;

				//Get the button position and increase x.
				Button [i, j].gameObject.transform.localPosition = new Vector3 (x, y, 0);

				// Setting transform.parent keeps the world transform, which can leave a non-unit
				// local scale. Local scale is reset here, and local position is set after
				// parenting for the same reason.
				Button [i, j].transform.localScale=Vector3.one;

				// Tiles sit 60 units apart within a row, and y steps down 60 per row after the
				// inner loop.
				x += 60;

				// Taps on this tile are sent to UIRoot, which is where itemClicked must be found.
				Button [i, j].GetComponent<UIButtonMessage>().target=this.UIRoot;
		

				//Attatch sprites here.
				if (arr [i, j] == 1) {
				
					// The Find looks up the tile just created by its unique name. Button[i, j]
					// refers to the same object.
					UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_green";
					Button [i, j].gameObject.tag = "Green";
				}
				if (arr [i, j] == 2) {
				
					UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_red";
					Button [i, j].gameObject.tag = "Red";
				}
				if (arr [i, j] == 3) {
				
					UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_blue";
					Button [i, j].gameObject.tag = "Blue";
				}
				if (arr [i, j] == 4) {
				
					UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_yellow";
					Button [i, j].gameObject.tag = "Yellow";
				}

				//Upon message sent(after Array generated)we stored the (row,col) into ButtonPosition var.
				ButtonPosition [i, j] = Button [i, j].transform.position;

			}
			// x goes back to the left edge for the next row.
			y -= 60;
			//reset the x.
			x = 10;
		}
	}

	void itemClicked(GameObject go)
	{
		
		if ((NGUITools.GetActive (object_PausePromptSprite))
			&& (NGUITools.GetActive (object_LevelCompletionSprite))
			&& (NGUITools.GetActive (object_LevelFailedSprite))
			&& (NGUITools.GetActive (object_Panel_SubmitBoard))
			&& Input.GetKeyDown (KeyCode.Escape)) {
						
						
						_isInputLocked = true;

						return;
				}
		 else if (_isInputLocked == false)
		{
			// The lock is taken before any work, so taps during the animations are ignored until
			// Cube_Anim_Wait_Score_Reverse clears it.
			_isInputLocked=true;
		// A name such as "3_2" splits on '_' into row 3 and column 2.
		string btnPosition=go.name;
		//Splitting goes here;
		//Clicked Button having: 0_1,0_0,
		//split because both of r,c value are hyphenated by "_".
		string[] buttonClicked=btnPosition.Split('_');

		//Store the value into our var.
		row_ClickedCube=int.Parse(buttonClicked[0]);
		col_ClickedCube=int.Parse(buttonClicked[1]);




		//Collect the target button
		list_ToDestroy.Add(btnPosition);

	
		// ConnectedCubes appends the run members after the clicked cell, which is already in the
		// list.
		ConnectedCubes();
				// Scoring and refilling wait until both animation stages have finished.
				StartCoroutine("Cube_Anim_Wait_Time");
			}





	}


	/// <summary>
	/// Runs one frame every 0.1 s, restarting itself by name until frames 1 to 4 are shown (about
	/// 0.4 s), then hands over to the shrink-back stage. A single-cell tap fails the Count check at
	/// once and goes straight to that stage. The frame colour comes from the clicked cell's value,
	/// which every cell in the run shares.
	/// </summary>
	IEnumerator Cube_Anim_Wait_Time() {
		yield return new WaitForSeconds(0.1f);
		if (list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length - 1) {
						COUNTER_ANIMATION++;
						for (int i=0; i<list_ToDestroy.Count; i++) {

								GameObject object_Break = GameObject.Find (list_ToDestroy [i]);
							// The run's tiles are enlarged to 100 during this stage. The refill
							// methods set replaced tiles back to 50.
							object_Break.GetComponent<UISprite> ().width = 100;
							object_Break.GetComponent<UISprite> ().height = 100;
								if (arr [row_ClickedCube, col_ClickedCube] == 1) {
									object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Green [COUNTER_ANIMATION];

					
								} else if (arr [row_ClickedCube, col_ClickedCube] == 2) {
				
									object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Red [COUNTER_ANIMATION];

								} else if (arr [row_ClickedCube, col_ClickedCube] == 3) {
				
									object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Blue [COUNTER_ANIMATION];
								} else if (arr [row_ClickedCube, col_ClickedCube] == 4) {
				
									object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Yellow [COUNTER_ANIMATION];
								}
						}
						
			// Each frame is a new coroutine started by name, and the else branch ends the chain.
			StartCoroutine("Cube_Anim_Wait_Time");
				} else {
			COUNTER_ANIMATION=0;
						StopCoroutine ("Cube_Anim_Wait_Time");
			StartCoroutine("Cube_Anim_Wait_Score_Reverse");
				}
	}


	/// <summary>
	/// Applies a finished tap. A run of 2 or more is refilled, scored and redrawn. A single cell
	/// only clears the list, with no score and no change to the board.
	/// </summary>
	void itemClickedPartTwo(){
		if (list_ToDestroy.Count >= 2) { 		
												

			// The refill uses the last-matched fields and row_ClickedCube left by this tap's
			// scans, so it has to run before any further tap is accepted.
			ReplaceArray_ToDeleted_Cell ();





			//Increment score.-->2+ no of matched.	
			score=score+list_ToDestroy.Count;
			//temporary clear our list.
			list_ToDestroy.Clear();

			// Rewrites sprite names from arr across the whole grid, so no animation frame is left
			// on any tile.
			for (int r = 0; r < rowLength; r++) {
				for (int c = 0; c < colLength; c++) {
					if (arr [r, c] == 1) {
						if (Button [r, c].GetComponent<UISprite> ().spriteName != "boubble_green") {
							Button [r, c].GetComponent<UISprite> ().spriteName = "boubble_green";
						
						}


					}
					if (arr [r, c] == 2) {
				
						if (Button [r, c].GetComponent<UISprite> ().spriteName != "boubble_red") {
							Button [r, c].GetComponent<UISprite> ().spriteName = "boubble_red";
						}


					}
					if (arr [r, c] == 3) {
				
						if (Button [r, c].GetComponent<UISprite> ().spriteName != "boubble_blue") {
							Button [r, c].GetComponent<UISprite> ().spriteName = "boubble_blue";
						}


					}
					if (arr [r, c] == 4) {
				
						if (Button [r, c].GetComponent<UISprite> ().spriteName != "boubble_yellow") {
							Button [r, c].GetComponent<UISprite> ().spriteName = "boubble_yellow";
						}


					}

				}

			}
			
			label_ScoreLabel.text=""+score;
		}//end if
		else {
			//HANDLE IF SINGLE i clicked---LIST CONTENT WILL BE 1 BUT THIS LIST IS TEMPORARY WHICH DOSEN'T MATTER ANYWAY.
			list_ToDestroy.Clear();
		}

	}

	/// <summary>
	/// Collects only the four straight arms through the clicked cell, a cross shape, not every
	/// connected cell of that colour. For example, an L shape around a corner is only partly
	/// collected.
	/// </summary>
	void ConnectedCubes(){

		// Each scan moves the cursor fields, and these saved values let every scan start again
		// from the clicked cell.
		row_original=row_ClickedCube;
		col_original=col_ClickedCube;


		try{
					RightEast_NeighbourCheck();
					LeftWest_NeighbourCheck();
					DownSouth_NeighbourCheck();
					UpNorth_NeighbourCheck();

		}
		catch(Exception)
		{

		}

	}

	/// <summary>
	/// Each step compares a cell with its right-hand neighbour. Since the chain holds one value,
	/// this is the same as comparing with the clicked value. For example, a click at (2,1) with
	/// equal cells at columns 2 and 3 and a different cell at 4 adds "2_2" and "2_3" and sets the
	/// east end to 3.
	/// </summary>
	void RightEast_NeighbourCheck(){
		while(col_ClickedCube+1<colLength &&
			arr[row_ClickedCube,col_ClickedCube]==arr[row_ClickedCube,col_ClickedCube+1])
		{
			str=(row_ClickedCube+"_"+(col_ClickedCube+1));
			list_ToDestroy.Add(str);
			col_ClickedCube=col_ClickedCube+1;
		}

		last_eastRight_col_matched=col_ClickedCube;
		//reset back to orginal clicked row-col
		col_ClickedCube=col_original;
	}

	/// <summary>
	/// Mirror of the right-hand scan, going toward column 0 and recording the west end.
	/// </summary>
	void LeftWest_NeighbourCheck(){
		while(col_ClickedCube-1>=0 &&
			arr[row_ClickedCube,col_ClickedCube]==arr[row_ClickedCube,col_ClickedCube-1])
		{
			str=(row_ClickedCube+"_"+(col_ClickedCube-1));
				list_ToDestroy.Add(str);
			col_ClickedCube=col_ClickedCube-1;
		}

		last_westLeft_col_matched=col_ClickedCube;
		//reset back to orginal clicked row-col
		col_ClickedCube=col_original;
	}


	/// <summary>
	/// Scans downward. The south end becomes the lowest equal row, which the column refill shifts
	/// into.
	/// </summary>
	void DownSouth_NeighbourCheck(){
		while(row_ClickedCube+1<rowLength &&
			arr[row_ClickedCube,col_ClickedCube]==arr[row_ClickedCube+1,col_ClickedCube])
		{
			str=((row_ClickedCube+1)+"_"+col_ClickedCube);
				list_ToDestroy.Add(str);
			row_ClickedCube=row_ClickedCube+1;
		}


		last_southDown_row_matched=row_ClickedCube;
		//reset back to orginal clicked row-col
		row_ClickedCube=row_original;
	}


	/// <summary>
	/// Scans upward. When the run reaches row 0, the north end is 0, which chooses the in-place
	/// refill in ReplaceArray_ToDeleted_Cell.
	/// </summary>
	void UpNorth_NeighbourCheck(){
		while(row_ClickedCube-1>=0 &&
			arr[row_ClickedCube,col_ClickedCube]==arr[row_ClickedCube-1,col_ClickedCube])
		{
			str=((row_ClickedCube-1)+"_"+col_ClickedCube);
				list_ToDestroy.Add(str);
			row_ClickedCube=row_ClickedCube-1;
		}

		last_northUP_row_matched=row_ClickedCube;
		//reset back to orginal clicked row-col
		row_ClickedCube=row_original;
	}

	/// <summary>
	/// The clicked column is refilled by one of two paths. If the vertical run stops below the top
	/// row, the cells above drop down. If it reaches row 0, there is nothing above, so the span is
	/// rerolled in place. The horizontal arms lie in other columns, so their refill does not depend
	/// on this order.
	/// </summary>
	private void ReplaceArray_ToDeleted_Cell(){

						if (last_northUP_row_matched != 0) {
								UpDown_NorthSouth_ArrayReplace ();
						} else {
						WholeColumn_ArrayReplace ();
						}
				// row_ClickedCube is the clicked row again here, because each scan reset it. Arms
				// in row 0 are rerolled inside WholeColumn_ArrayReplace instead, since they have
				// nothing above to drop.
				if (row_ClickedCube != 0) {
						if (last_eastRight_col_matched != col_ClickedCube) {
								RightEast_ArrayReplace ();
						}
						if (last_westLeft_col_matched != col_ClickedCube) {
								LeftWest_ArrayReplace ();
						}
				}

	}

	/// <summary>
	/// Drops the cells above the vertical run down by the run's length, then rerolls the rows left
	/// at the top. For example, with a run over rows 2 to 4, row 1 moves to 4 and row 0 moves to 3,
	/// then rows 2, 1 and 0 get random values. With no vertical run, north equals south and the
	/// column shifts down by one.
	/// </summary>
	void UpDown_NorthSouth_ArrayReplace(){

		// north and south move up together, so each copy lands exactly the run's length below its
		// source.
		while(last_northUP_row_matched>0)
		{
			//Replaces from clicked row destination-->up 1 level.
			arr[last_southDown_row_matched,col_ClickedCube]=arr[last_northUP_row_matched-1,col_ClickedCube];
					if(arr[last_southDown_row_matched,col_ClickedCube]==1)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
								// Animation left this tile at 70, and it is set back to the normal
								// 50.
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
								Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Green";
								}
						   else if(arr[last_southDown_row_matched,col_ClickedCube]==2)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Red";
							}
						   else if(arr[last_southDown_row_matched,col_ClickedCube]==3)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find(last_southDown_row_matched.ToString()+"_"+col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
						Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Blue";
							}
						   else if(arr[last_southDown_row_matched,col_ClickedCube]==4)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
							UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
								Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
							}




					last_northUP_row_matched=last_northUP_row_matched-1;
					last_southDown_row_matched=last_southDown_row_matched-1;
		}

		// After the shift, south points at the lowest row still holding an old value. Every row
		// from there up to 0 is rerolled.
		while(last_southDown_row_matched>=0)
		{

			int_Random=UnityEngine.Random.Range(1,5);
			arr[last_southDown_row_matched,col_ClickedCube]=int_Random;



						if(arr[last_southDown_row_matched,col_ClickedCube]==1)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
										Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Green";
								}
						   else if(arr[last_southDown_row_matched,col_ClickedCube]==2)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Red";
							}
						   else if(arr[last_southDown_row_matched,col_ClickedCube]==3)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find(last_southDown_row_matched.ToString()+"_"+col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
							Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Blue";
							}
						   else if(arr[last_southDown_row_matched,col_ClickedCube]==4)
						   {
								UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
							UnityEngine.GameObject.Find (last_southDown_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
								UnityEngine.GameObject.Find(last_southDown_row_matched.ToString()+"_"+col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
							Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
							}

			last_southDown_row_matched=last_southDown_row_matched-1;
			


		}


	}

	/// <summary>
	/// For each column right of the click, from the east end back to col + 1, shifts rows
	/// clicked..1 down by one and puts a random value in row 0. For example, a click at (3,2) with
	/// east end 4 does this for columns 4 and 3. row_ClickedCube is used as the cursor and restored
	/// from row_original after each column.
	/// </summary>
	void RightEast_ArrayReplace(){
		int row_ClickedCube_clone=0;
		while(last_eastRight_col_matched>col_ClickedCube)
		{	
			while(row_ClickedCube>0)
			{

				arr[row_ClickedCube,last_eastRight_col_matched]=arr[row_ClickedCube-1,last_eastRight_col_matched];
				if(arr[row_ClickedCube,last_eastRight_col_matched]==1)
				   {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Green";
					}
				   else if(arr[row_ClickedCube,last_eastRight_col_matched]==2)
				   {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Red";
					}
				   else if(arr[row_ClickedCube,last_eastRight_col_matched]==3)
				   {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find(row_ClickedCube.ToString()+"_"+last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Blue";
					}
				    else if(arr[row_ClickedCube,last_eastRight_col_matched]==4)
				    {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Yellow";
					}
				// The inner loop stops with the clone at 1, so the following loop refills only row
				// 0.
				row_ClickedCube_clone=row_ClickedCube;
				row_ClickedCube=row_ClickedCube-1;


			}

			for(;row_ClickedCube_clone>0;row_ClickedCube_clone--)
			{
				int_Random=UnityEngine.Random.Range(1,5);
				arr[row_ClickedCube_clone-1,last_eastRight_col_matched]=int_Random;
				if(arr[row_ClickedCube_clone-1,last_eastRight_col_matched]==1)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube_clone-1, last_eastRight_col_matched].gameObject.tag = "Green";
				}
				else if(arr[row_ClickedCube_clone-1,last_eastRight_col_matched]==2)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube_clone-1, last_eastRight_col_matched].gameObject.tag = "Red";

				}
				else if(arr[row_ClickedCube_clone-1,last_eastRight_col_matched]==3)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find((row_ClickedCube_clone-1).ToString()+"_"+last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button [row_ClickedCube_clone-1, last_eastRight_col_matched].gameObject.tag = "Blue";
				}
				else if(arr[row_ClickedCube_clone-1,last_eastRight_col_matched]==4)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube_clone-1, last_eastRight_col_matched].gameObject.tag = "Yellow";

				}
			}

			// The loop moves one column toward the click and ends after column col + 1.
			last_eastRight_col_matched=last_eastRight_col_matched-1;
			//Back to original
			row_ClickedCube=row_original;

		}
	}

	/// <summary>
	/// Mirror of RightEast_ArrayReplace for the columns from the west end up to col - 1.
	/// </summary>
	void LeftWest_ArrayReplace(){
		int row_ClickedCube_clone=0;
		while(last_westLeft_col_matched<col_ClickedCube)
		{	
			while(row_ClickedCube>0)
			{

				arr[row_ClickedCube,last_westLeft_col_matched]=arr[row_ClickedCube-1,last_westLeft_col_matched];
				if(arr[row_ClickedCube,last_westLeft_col_matched]==1)
				   {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Green";
					}
				   else if(arr[row_ClickedCube,last_westLeft_col_matched]==2)
				   {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Red";
					}
				   else if(arr[row_ClickedCube,last_westLeft_col_matched]==3)
				   {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find(row_ClickedCube.ToString()+"_"+last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Blue";
					}
				   else if(arr[row_ClickedCube,last_westLeft_col_matched]==4)
				   {
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
					UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find (row_ClickedCube.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Yellow";
					}
				row_ClickedCube_clone=row_ClickedCube;
				row_ClickedCube=row_ClickedCube-1;


			}

			for(;row_ClickedCube_clone>0;row_ClickedCube_clone--)
			{
				int_Random=UnityEngine.Random.Range(1,5);
				arr[row_ClickedCube_clone-1,last_westLeft_col_matched]=int_Random;
				if(arr[row_ClickedCube_clone-1,last_westLeft_col_matched]==1)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube_clone-1, last_westLeft_col_matched].gameObject.tag = "Green";
				}
				else if(arr[row_ClickedCube_clone-1,last_westLeft_col_matched]==2)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube_clone-1, last_westLeft_col_matched].gameObject.tag = "Red";

				}
				else if(arr[row_ClickedCube_clone-1,last_westLeft_col_matched]==3)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find((row_ClickedCube_clone-1).ToString()+"_"+last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button [row_ClickedCube_clone-1, last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				else if(arr[row_ClickedCube_clone-1,last_westLeft_col_matched]==4)
				{
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
					UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
						UnityEngine.GameObject.Find ((row_ClickedCube_clone-1).ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
						Button [row_ClickedCube_clone-1, last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
			}

			// West moves toward the clicked column, so the loop ends after col - 1.
			last_westLeft_col_matched=last_westLeft_col_matched+1;
			//Back to original
			row_ClickedCube=row_original;

		}
	}

	/// <summary>
	/// Used when the vertical run reaches row 0, so the column has nothing above to drop. It
	/// rerolls rows 0 to south in place, then rerolls any horizontal arms when the click is in row
	/// 0. test1 and test2 keep the east and west ends, because those fields are used as counters
	/// here and then put back.
	/// </summary>
	void WholeColumn_ArrayReplace(){
		int test1=last_eastRight_col_matched;
		int test2=last_westLeft_col_matched;

		//Whole column replace for those not cliked on the first row.
			while(last_northUP_row_matched<=last_southDown_row_matched)
		{

			int_Random=UnityEngine.Random.Range(1,5);
			arr[last_northUP_row_matched,col_ClickedCube]=int_Random;
			if(arr[last_northUP_row_matched,col_ClickedCube]==1)
			{
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
				UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
					Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Green";
			}
			else if(arr[last_northUP_row_matched,col_ClickedCube]==2)
			{
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
				UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
					Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Red";
			}
			else if(arr[last_northUP_row_matched,col_ClickedCube]==3)
			{
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
				UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
					Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Blue";
			}
			else if(arr[last_northUP_row_matched,col_ClickedCube]==4)
			{
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
				UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().width = 50;
					UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + col_ClickedCube.ToString ()).GetComponent <UISprite> ().height = 50;
					Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
			}

			last_northUP_row_matched=last_northUP_row_matched+1;

		}
		// North is reset to 0 and then serves as the row index of the top row for the arm refills
		// below.
		last_northUP_row_matched=0;
				// A top-row arm has no cells above it, so its cells are rerolled where they stand
				// instead of shifted.
				if(row_ClickedCube==0)
				{
					while(last_eastRight_col_matched>col_ClickedCube)
					{

						int_Random=UnityEngine.Random.Range(1,5);
						arr[last_northUP_row_matched,last_eastRight_col_matched]=int_Random;
						if(arr[last_northUP_row_matched,last_eastRight_col_matched]==1)
						{
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Green";
						}
						else if(arr[last_northUP_row_matched,last_eastRight_col_matched]==2)
						{

							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Red";

						}
						else if(arr[last_northUP_row_matched,last_eastRight_col_matched]==3)
						{
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Blue";
						}
						else if(arr[last_northUP_row_matched,last_eastRight_col_matched]==4)
						{
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_eastRight_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Yellow";
						}

						last_eastRight_col_matched=last_eastRight_col_matched-1;

					}
					//to reset it ,so left cube replace will start.

					last_eastRight_col_matched=test1;


					// The left arm runs from the west end up to the column before the click. The
					// clicked cell was already refilled with the column.
					while(last_westLeft_col_matched<col_ClickedCube)
					{

						int_Random=UnityEngine.Random.Range(1,5);
						arr[last_northUP_row_matched,last_westLeft_col_matched]=int_Random;
						if(arr[last_northUP_row_matched,last_westLeft_col_matched]==1)
						{

							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_green";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Green";
						}
						else if(arr[last_northUP_row_matched,last_westLeft_col_matched]==2)
						{
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_red";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Red";
						}
						else if(arr[last_northUP_row_matched,last_westLeft_col_matched]==3)
						{

							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_blue";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Blue";
						}
						else if(arr[last_northUP_row_matched,last_westLeft_col_matched]==4)
						{
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().spriteName = "boubble_yellow";
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().width = 50;
							UnityEngine.GameObject.Find (last_northUP_row_matched.ToString () + "_" + last_westLeft_col_matched.ToString ()).GetComponent <UISprite> ().height = 50;
							Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Yellow";
						}

						last_westLeft_col_matched=last_westLeft_col_matched+1;

					}
					last_westLeft_col_matched=test2;

				}

	}


	void Back_From_GameScreen(){
		Application.LoadLevel ("test");
	}

	/// <summary>
	/// Marks the current level's LevelArray entry as 1 (unlocked) and saves the array only when it
	/// was 0. Then it freezes time and locks input while the completion prompt is shown.
	/// </summary>
	void LevelCompletePrompt(){



		if (RegularContent.LevelArray [RegularContent.level_clicked] == 0) {
						RegularContent.LevelArray [RegularContent.level_clicked] = 1;	

		//Locked-->Unlocked.
						PlayerPrefsX.SetIntArray ("LevelArray", RegularContent.LevelArray);
				}

		_isInputLocked=true;
		Time.timeScale=0;
		NGUITools.SetActive (object_LevelCompletionSprite, true);

	}

	/// <summary>
	/// The countdown is a static, so it keeps its current value (0 after time runs out) across
	/// scene loads and must be reset to the start value before reloading. Time.timeScale is also
	/// global and stays 0 from the prompt unless it is set back to 1.
	/// </summary>
	void Button_Replay_Time(){

			RegularContent.targetTime_accordingTo_Level=timervalue;
			Time.timeScale=1;
			Application.LoadLevel ("cubegameTime");
	}


	/// <summary>
	/// Carries the grid size forward, moves to the next level, raises the target by 40 and gives 30
	/// more seconds than this level started with. For example, level 4 with 60 s leads to level 5
	/// with 90 s.
	/// </summary>
	void Button_Next_Time(){

			Time.timeScale=1;
			RegularContent.row_NumberSelection=rowLength;
			RegularContent.column_NumberSelection=colLength;
			RegularContent.level_clicked++;
			RegularContent.targetScore_accordingTo_level+=40;
			RegularContent.targetTime_accordingTo_Level=timervalue+30;

			// Reaching level 21 switches to the click-limited mode with its own starting target of
			// 40, instead of continuing the timed scene.
			if (RegularContent.level_clicked == 21) {
					RegularContent.targetClicks_accordingTo_Level = 10;
					RegularContent.targetScore_accordingTo_level = 40;
					Application.LoadLevel ("cubegameClicks");
				} else {
					Application.LoadLevel ("cubegameTime");
				}
	}


	/// <summary>
	/// Decrements the shared countdown once per scaled second, stopping at 0, and restarts itself
	/// by name. The chain keeps running at 0, while Update reacts to the zero only once.
	/// </summary>
	IEnumerator iewait() {
		yield return new WaitForSeconds (1);
			if(RegularContent.targetTime_accordingTo_Level>0)
			RegularContent.targetTime_accordingTo_Level--;

		StartCoroutine ("iewait");
	}

	/// <summary>
	/// The freeze also stops iewait, and the lock blocks further taps behind the prompt.
	/// </summary>
	void LevelFailed_Timer_Prompt(){

		_isInputLocked=true;//used to stop continueous clicking on buttons
		Time.timeScale=0; //Freeze Time.
		NGUITools.SetActive (object_LevelFailedSprite, true);
	}

	/// <summary>
	/// Restores the start time for the same reason as Button_Replay_Time before reloading.
	/// </summary>
	void Button_Replay_failed_Time(){
		//Unfreeze.
		Time.timeScale=1;
		RegularContent.targetTime_accordingTo_Level=timervalue;

		Application.LoadLevel ("cubegameTime");
	}

	/// <summary>
	/// Same pause sequence as the Escape path in Update, so both ways of pausing leave the same
	/// state.
	/// </summary>
	void Button_Pause(){
		//Pause Prompt Sprite
		_isPauseCheck=_isInputLocked;
		_isInputLocked=true;
		Time.timeScale=0;
		NGUITools.SetActive(object_PausePromptSprite,true);

	}

	/// <summary>
	/// Puts back the lock saved by the pause rather than unlocking.
	/// </summary>
	void Button_Resume(){

		//To Resume the GamePlay.
		_isInputLocked=_isPauseCheck;
		Time.timeScale=1;
		//Hides the panel.
		NGUITools.SetActive(object_PausePromptSprite,false);
	}

	/// <summary>
	/// timeScale is global, so it is reset before leaving. Otherwise the menu scene would load
	/// frozen.
	/// </summary>
	void Button_Menu_Pause(){

		//Unfreeze, then load the menu scene.
		Time.timeScale=1;
		Application.LoadLevel ("test");
	}

	void Button_Menu_failed(){
		//Unfreeze, then load the menu scene.
		Time.timeScale=1;
		Application.LoadLevel ("test");
	}
		

	/// <summary>
	/// Opens the submit board and has the SubmitScoreUI on "UI Root" set itself up.
	/// </summary>
	void Button_SubmitScore_Time(){

			NGUITools.SetActive (object_Panel_SubmitBoard, true);
		//Call a function from SubmitScoreUI.cs-handling NGUI.
		GameObject.Find ("UI Root").transform.GetComponent<SubmitScoreUI> ().SetStart ();
	}



	//Handling match condition here-->RandomArray will generate matched datas in some times
	//cause we alone can't achieve matched datas without adding condition.
	void None_Match_Condition(){
		
		// Counts equal neighbour pairs over the whole grid. Each pair is counted from both sides,
		// so one pair gives 2. Only zero matters: any pair means some tap clears at least 2 cells.
		isMatchCounter=0;
		for(i=0;i<rowLength;i++){
			for(j=0;j<colLength;j++){
				try{
					//Check Right
					if(j+1<colLength){
						if(arr[i,j]==arr[i,j+1]){
							
							_isMatched_Right=true;
							isMatchCounter++;
						}
						else
						{
							_isMatched_Right=false;
						}
					}
					//Check Left
					if(j-1>=0){
						if(arr[i,j]==arr[i,j-1]){
							_isMatched_Left=true;
							isMatchCounter++;
						}
						else
						{
							_isMatched_Left=false;
							
						}
					}
					//Check Down
					if(i+1<rowLength){
						if(arr[i,j]==arr[i+1,j]){
							_isMatched_Down=true;
							isMatchCounter++;
						}
						else{ _isMatched_Down=false;
						}
					}
					//Check Up
					if(i-1>=0){
						if(arr[i,j]==arr[i-1,j]){
							_isMatched_Up=true;
							isMatchCounter++;
						}
						else{
							_isMatched_Up=false;
						}
					}
				}
				catch(Exception){

				}
			}
		}


		// No tap can score on this board, so input is locked until Cube_Anim_Regenerate has
		// rerolled it.
		if(isMatchCounter==0){
			//Stop game play
			_isInputLocked=true;
				//start animation-->change to sprites, adjust size
				StartCoroutine("Cube_Anim_Regenerate");
		}

	}

	/// <summary>
	/// Rerolls every cell and resets each sprite name and tag from the new values.
	/// </summary>
	void Regenerate_Array(){
		for (
			/*loop1*/
			i = 0; i < rowLength; i++) {//row size
			for (
				/*loop2*/
				j = 0; j < colLength; j++) {//column size
				
				
				int_Random = UnityEngine.Random.Range (1, 5);
				arr [i, j] = int_Random;

					if (arr [i, j] == 1) {
				
										UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_green";
										Button [i, j].gameObject.tag = "Green";
								}
					if (arr [i, j] == 2) {
				
										UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_red";
										Button [i, j].gameObject.tag = "Red";
								}
						if (arr [i, j] == 3) {
				
										UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_blue";
										Button [i, j].gameObject.tag = "Blue";
								}
						if (arr [i, j] == 4) {
				
										UnityEngine.GameObject.Find (i.ToString () + "_" + j.ToString ()).GetComponent<UISprite> ().spriteName = "boubble_yellow";
										Button [i, j].gameObject.tag = "Yellow";
								}



				}
			}
	}


	/// <summary>
	/// The second animation stage, at 0.05s per frame using the swap frames. When it ends, it
	/// unlocks input, applies the result and checks for dead boards. That order matters:
	/// None_Match_Condition may lock input again for a regeneration, and clearing the lock
	/// afterwards would unlock it.
	/// </summary>
	IEnumerator Cube_Anim_Wait_Score_Reverse() {

		yield return new WaitForSeconds(0.05f);
		// A single-cell tap has Count 1, skips the frames and goes directly to the else branch.
		if (list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length - 1) {
			COUNTER_ANIMATION++;
			for (int i=0; i<list_ToDestroy.Count; i++) {
				
				GameObject object_Break_Reverse = GameObject.Find (list_ToDestroy [i]);
				// Shrinks the enlarged tiles from 100 to 70 while the swap frames play.
				object_Break_Reverse.GetComponent<UISprite> ().width = 70;
				object_Break_Reverse.GetComponent<UISprite> ().height = 70;
				object_Break_Reverse.GetComponent<UISprite> ().spriteName = cube_Animation_Swap [COUNTER_ANIMATION];
				
			}

			StartCoroutine("Cube_Anim_Wait_Score_Reverse");
		} else {
			COUNTER_ANIMATION=0;
			StopCoroutine ("Cube_Anim_Wait_Score_Reverse");

			_isInputLocked = false;
			itemClickedPartTwo ();
			None_Match_Condition ();
		}

	}

	/// <summary>
	/// Shows swap frames 1 to 4 on every tile at 0.1 s steps, then rerolls the board and unlocks
	/// input. Thread.Sleep(5) runs per tile on the main thread, so a 6 by 6 grid stalls each frame
	/// by about 180 ms.
	/// </summary>
	IEnumerator Cube_Anim_Regenerate() {

		yield return new WaitForSeconds(0.1f);
		if (COUNTER_ANIMATION < cube_Animation_Green.Length - 1) {
			COUNTER_ANIMATION++;
			for (int i=0; i<rowLength; i++) {
				for(int j=0;j<colLength;j++){
					Thread.Sleep(5);
					GameObject object_Break_Regenerate = GameObject.Find (i.ToString () + "_" + j.ToString ());
					object_Break_Regenerate.GetComponent<UISprite> ().spriteName = cube_Animation_Swap [COUNTER_ANIMATION];
					
				}

			}

			StartCoroutine("Cube_Anim_Regenerate");
		} else {
			COUNTER_ANIMATION=0;
			StopCoroutine ("Cube_Anim_Regenerate");
			
			//RegenerateArray
			Regenerate_Array();
			// Input is unlocked only after the new values and sprites are in place.
			_isInputLocked=false;

		}
		
	}




	/// <summary>
	/// Compares the level score with the stored best under "Old_Score". When nothing is stored and
	/// the score is positive, or the score beats the stored value, it saves the score and opens the
	/// submit board. Otherwise it shows the completion prompt. For example, with 120 stored, 150 is
	/// saved and offered for submission, while 100 goes to SetSubmitScore_Off.
	/// </summary>
	void ScoreSubmission(){

		if(!PlayerPrefs.HasKey("Old_Score") 
		   && RegularContent.score_1_50>0){
			PlayerPrefs.SetInt("Old_Score",RegularContent.score_1_50);
			
			
			//DISPLAY SUBMIT BOARD
			SetSubmitScore_On();

			//Score does not submit if new score less than old socre
			//as user doesn't want to submit his new score
			
		}else
		{
			// Reached also when no key exists but the score is 0. PlayerPrefs.GetInt then returns
			// 0, and 0 > 0 fails, so the completion prompt is shown.
			old_score=PlayerPrefs.GetInt("Old_Score");
			
			if(RegularContent.score_1_50>old_score){
				PlayerPrefs.SetInt("Old_Score",RegularContent.score_1_50);
				
				
				
				//DISPLAY SUBMIT BOARD
				SetSubmitScore_On();
				
			}
			
			else{
				
				
				//HIDE SUBMIT BOARD
				SetSubmitScore_Off();
				
			}
			
		}
		
		
	}





	//UPON LEVEL COMPLETE-->SUBMIT SCORE -->SUBMIT BOARD,ELSE DO NOT SUBMIT BOARD.
	public void SetSubmitScore_On(){
		// Hides the completion sprite so only the board is visible. This path does not change
		// Time.timeScale or the input lock.
		NGUITools.SetActive(object_Panel_SubmitBoard,true);
		NGUITools.SetActive(object_LevelCompletionSprite,false);
		GameObject.Find("UI Root").transform.GetComponent<SubmitScoreUI>().SetStart();
	}

	/// <summary>
	/// Unlocks the level the same way as LevelCompletePrompt, then freezes time and locks input
	/// under the completion prompt.
	/// </summary>
	public void SetSubmitScore_Off(){
		NGUITools.SetActive(object_Panel_SubmitBoard,false);
			if (RegularContent.LevelArray [RegularContent.level_clicked] == 0) {
						RegularContent.LevelArray [RegularContent.level_clicked] = 1;	
						
						//Locked-->Unlocked.
						PlayerPrefsX.SetIntArray ("LevelArray", RegularContent.LevelArray);
				}
				
				Time.timeScale=0;
				_isInputLocked=true;
				NGUITools.SetActive(object_LevelCompletionSprite,true);


	}

}
