/*
 * Runs one score-mode level of a tap-to-clear colour grid built from NGUI widgets. Start reads the
 * grid size and target score from RegularContent. It fills arr, a rows-by-columns array of colour
 * codes 1 to 4, and creates one prefab cell per entry, named "row_col". itemClicked gathers the
 * tapped cell and its straight same-colour runs into list_ToDestroy, then two chained coroutines
 * play their frames before itemClickedPartTwo refills the cleared cells, adds to the score and,
 * once the target is met, runs ScoreSubmission. _isInputLocked, list_ToDestroy and
 * COUNTER_ANIMATION carry state between these steps, and a board with no equal neighbours is
 * re-rolled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unity calls Start once before the first Update. The remaining methods run from Update, from cell
/// and button handlers, or from the coroutine chain, all on the main thread.
/// </summary>
public class test_Score : MonoBehaviour {

/// <summary>
/// Names ("row_col") of the cells in the current move, with the tapped cell first. The list is
/// non-empty from itemClicked until itemClickedPartTwo clears it, so Update and Button_Resume read
/// Count &gt; 0 as "a move is still running".
/// </summary>
List<string> list_ToDestroy = new List<string>();
	private GameObject object_GameScreenSprite;
	private GameObject object_score_label;
	private GameObject object_TargetScoreLabel;
	private UILabel label_ScoreLabel;
	private UILabel label_TargetScoreLabel;
	private int score;
	private int target_score;
	private GameObject object_LevelLabel;
	private UILabel label_LevelLabel;
	private int level;
	private GameObject object_LevelCompletionSprite;
	private GameObject object_LevelFailedSprite;
	private GameObject object_PausePromptSprit;
	private GameObject object_Panel_SubmitBoard;
	
	/// <summary>
	/// Copied from RegularContent in Start and read there only, to pick the setup branch.
	/// </summary>
	private bool isDefaultClicked;
	private bool isUserClicked;
	
	/// <summary>
	/// True blocks taps while an animation, pause or result prompt runs. It is set back to false
	/// when the animation chain finishes or play resumes.
	/// </summary>
	private bool _isInputLocked;
	
	/// <summary>
	/// Neither is assigned in this class. UIGrid is the parent of every cell, and UIRoot is the
	/// target of each cell's click message.
	/// </summary>
	public GameObject UIRoot;
	public GameObject UIGrid;
	
	/// <summary>
	/// Scratch value for each Random.Range draw; it carries nothing between uses.
	/// </summary>
	private int int_Random;
	
	
	
	/// <summary>
	/// Written by None_Match_Condition for each neighbour test, but its decision rests on
	/// isMatchCounter alone. That counter counts every equal neighbour pair twice, once from each
	/// side.
	/// </summary>
	private bool _isMatched_Right;
	private bool _isMatched_Left;
	private bool _isMatched_Up;
	private bool _isMatched_Down;
	private int isMatchCounter;
	
	
	/// <summary>
	/// Grid size from RegularContent; every loop and bound check on arr and Button uses these.
	/// </summary>
	private int rowLength;
	/// <summary>
	/// Class-level loop counters shared by ArrayGenerator, None_Match_Condition, Regenerate_Array
	/// and Cube_Anim_Regenerate. None of those loops yields part-way, so they never run
	/// interleaved. The animation coroutines and itemClickedPartTwo declare their own local
	/// counters instead.
	/// </summary>
	private int i;
	private int colLength;
	private int j;
	
	/// <summary>
	/// The tapped cell, parsed from its name. The neighbour scans walk both values as cursors, and
	/// RightEast_ArrayReplace and LeftWest_ArrayReplace walk the row. Each of them resets the
	/// values from row_original and col_original, so between calls they hold the tapped cell again.
	/// </summary>
	private int row_ClickedCube;
	private int col_ClickedCube;
	
	
	/// <summary>
	/// Cell objects indexed [row, col]. Button[r, c] is named "r_c", the same name that
	/// GameObject.Find uses to reach it elsewhere.
	/// </summary>
	private GameObject[,] Button;
	
	/// <summary>
	/// Colour code per cell, indexed [row, col]: 1 green, 2 red, 3 blue, 4 yellow, matching the
	/// sprite and tag set on the cell. Every code comes from Random.Range(1, 5), so no other value
	/// appears.
	/// </summary>
	private int[,] arr; 
	
	/// <summary>
	/// The tapped cell, saved by ConnectedCubes so the scans and refills can restore their cursors.
	/// </summary>
	private int row_original;
	private int col_original;
	
	/// <summary>
	/// Rows of the farthest matches above and below the tapped cell in its column. Each equals the
	/// tapped row when nothing matches in that direction. UpDown_NorthSouth_ArrayReplace and
	/// WholeColumn_ArrayReplace move them as cursors, so after a refill they no longer describe the
	/// run.
	/// </summary>
	private int last_northUP_row_matched;
	private int last_southDown_row_matched;
	
	/// <summary>
	/// Columns of the farthest matches left and right in the tapped row, or the tapped column when
	/// nothing matches. ReplaceArray_ToDeleted_Cell and WholeColumn_ArrayReplace compare them with
	/// col_ClickedCube to tell whether a horizontal run exists.
	/// </summary>
	private int last_westLeft_col_matched;
	private int last_eastRight_col_matched;
	
	private string str;

 
	
	/// <summary>
	/// Local position given to the grid panel; CheckRow_Column overwrites both values in Start.
	/// row_x follows the column count and column_y follows the row count.
	/// </summary>
	private float row_x = 113;
	private float column_y = -150;
	
	
	private Vector3[,] ButtonPosition;
	/// <summary>
	/// The object named "UIGrid", found in Start and moved to (row_x, column_y).
	/// </summary>
	private GameObject PanelTransfom;
	

	

   /// <summary>
   /// Frame sprite names, five per array. The coroutines raise COUNTER_ANIMATION before indexing,
   /// so entries 1 to 4 are shown. Every array is bounded by cube_Animation_Green.Length - 1, so
   /// each must be at least as long as the green one.
   /// </summary>
   string[] cube_Animation_Green;
   string[] cube_Animation_Red;
   string[] cube_Animation_Blue;
   string[] cube_Animation_Yellow;
   /// <summary>
   /// Frame index shared by the three animation coroutines. They run one after another, and each
   /// resets it to 0 before handing on, so each one starts from 0.
   /// </summary>
   int COUNTER_ANIMATION;
   string[] cube_Animation_Swap; 
	
	int COUNTER;
	
	/// <summary>
	/// Best score read back from PlayerPrefs in ScoreSubmission.
	/// </summary>
	int old_score;
	
	
	
	void Start () {
		
		cube_Animation_Green = new string[5]{"ani_1_green","ani_2_green","ani_3_green","ani_4_green","blue_5"};
		cube_Animation_Red = new string[5]{"ani_1_red","bubble_red_1","bubble_red_2","bubble_red_3","blue_5"};
		cube_Animation_Blue = new string[5]{"boubble_blue","boubble_blue_1","boubble_blue_2","boubble_blue_3","blue_5"};
		cube_Animation_Yellow = new string[5]{"ani_1_yellow","boubble_blur_yellow_1","boubble_blur_yellow_2","boubble_blur_yellow_3","blue_5"};
		cube_Animation_Swap = new string[5]{"blue_5","ani_1","ani_2","ani_3","ani_4"};

		// If neither flag is true, rowLength and colLength stay 0, the arrays below are empty and
		// ArrayGenerator builds no cells.
		isDefaultClicked = RegularContent._IsDefault;
		isUserClicked = RegularContent._IsUser;
		
		object_GameScreenSprite = GameObject.Find("GameScreenSprite");
	
		if(isDefaultClicked == true){
			rowLength = RegularContent.row_NumberSelection;
			colLength = RegularContent.column_NumberSelection;
			isDefaultClicked = false;
		}else if(isUserClicked == true){
			rowLength = RegularContent.row_NumberSelection;
			colLength = RegularContent.column_NumberSelection;
			// Only the user branch replaces the background sprite; the default branch keeps the
			// scene's own.
			object_GameScreenSprite.GetComponent<UISprite>().spriteName = "halloween2";
			isUserClicked = false;
		}
	
		// Sized here, before ArrayGenerator fills them. A later change to rowLength or colLength
		// does not resize them.
		Button = new GameObject[rowLength,colLength];
		arr = new int[rowLength,colLength];
		ButtonPosition = new Vector3[rowLength,colLength];
		
		
		// GameObject.Find returns only active objects. The prompt panels are therefore looked up
		// while still active and hidden at the end of Start; hiding them first would make these
		// lookups return null.
		object_score_label = GameObject.Find("ScoreLabel");
		object_TargetScoreLabel = GameObject.Find("TargetScoreLabel");
		
		object_LevelLabel = GameObject.Find("LevelLabel");
		
		object_PausePromptSprit = GameObject.Find("PausePromptSprit");
		object_LevelCompletionSprite = GameObject.Find("LevelCompletionSprite");
		object_LevelFailedSprite = GameObject.Find("LevelFailedSprite");
		
		object_Panel_SubmitBoard = GameObject.Find("Panel - SubmitBoard");
		
		
		label_ScoreLabel = object_score_label.GetComponent<UILabel>();
		label_TargetScoreLabel = object_TargetScoreLabel.GetComponent<UILabel>();
		label_LevelLabel = object_LevelLabel.GetComponent<UILabel>();
		
		
		PanelTransfom = GameObject.Find("UIGrid");
		
		// Both values come from RegularContent; Button_Next_Score raises them before reloading
		// this scene.
		target_score = RegularContent.targetScore_accordingTo_level;
		label_TargetScoreLabel.text = string.Empty + target_score;
		
		label_LevelLabel.text = string.Empty + RegularContent.level_clicked;
		
		// Must run before the panel is placed on the next statement, which reads the offsets set
		// here.
		CheckRow_Column(rowLength,colLength);
		
		
		PanelTransfom.transform.localPosition = new Vector3(row_x,column_y,0);
		
		
		// Fills arr and creates the cells, so it needs the arrays allocated above.
		ArrayGenerator();
		
		// Hidden last, after every Find above. Update and itemClicked read these active states to
		// decide what input means.
		NGUITools.SetActive(object_LevelCompletionSprite,false);
		NGUITools.SetActive(object_LevelFailedSprite,false);
		NGUITools.SetActive(object_PausePromptSprit,false);
		NGUITools.SetActive(object_Panel_SubmitBoard,false);
		
	}
	
	
	
	
	void Update () {
		
	
		
		// Plain play: the game screen is shown and no pause, result or submit panel is open.
		// Escape here pauses and locks taps.
		if((NGUITools.GetActive(object_GameScreenSprite) == true) &&
			(NGUITools.GetActive(object_PausePromptSprit) == false) &&
			(NGUITools.GetActive(object_LevelCompletionSprite) == false) &&
			(NGUITools.GetActive(object_LevelFailedSprite) == false) &&
			(NGUITools.GetActive(object_Panel_SubmitBoard) == false)){
			
			
			if(Input.GetKeyDown(KeyCode.Escape)){
				_isInputLocked = true;
				NGUITools.SetActive(object_PausePromptSprit,true);
			}
		}
	
		
		else if((NGUITools.GetActive(object_PausePromptSprit) == true) &&
			(NGUITools.GetActive(object_Panel_SubmitBoard) == false)){
			
			
			if(Input.GetKeyDown(KeyCode.Escape)){
				// Closing the pause keeps taps locked while a move is still animating
				// (list_ToDestroy non-empty). The end of that move releases the lock.
				_isInputLocked = list_ToDestroy.Count > 0;
				NGUITools.SetActive(object_PausePromptSprit,false);
			}
		}
		
		else if(NGUITools.GetActive(object_Panel_SubmitBoard) == true){
			
			
			if(Input.GetKeyDown(KeyCode.Escape)){
				// Closing the submit board with Escape always unlocks taps.
				_isInputLocked = false;
				NGUITools.SetActive(object_Panel_SubmitBoard,false);
			}
		}

	}
	
	
	
	
	
	/// <summary>
	/// Rows 4 to 10 give column_y from -120 up to 0 in steps of 20. Columns 4 to 7 give row_x from
	/// 113 down to 8 in steps of 35. Any other count falls back to the 4-row or 4-column value. For
	/// 6 rows and 5 columns the panel goes to (78, -80).
	/// </summary>
	void CheckRow_Column(int r,int c){
		
		switch (r) {
		
			
		case 4:
			column_y = -120;
			
			break;
			
		case 5:
			column_y = -100;
			
			break;
			
		case 6:
			column_y = -80;
			
			break;
			
		case 7:
			column_y = -60;
			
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
			column_y = -120;
				break;
		}

		switch (c) {
		
		
		case 4:
			row_x = 113;
			
			break;

		case 5:
			row_x = 78;
			
			break;
			
		case 6:
			row_x = 43;
			
			break;
			
		case 7:
			row_x = 8;
			
			break;
		
			
		default:
			row_x = 113;
				break;
		}
		
		
	}
	
	
	
	/// <summary>
	/// Lays the cells out row by row in UIGrid's local space. x starts at 10 and steps 60 per
	/// column; y starts at 20 and steps -58 per row. Cell (1, 2) lands at (130, -38).
	/// </summary>
	void ArrayGenerator(){
		
		float x=10,y=20;
		
		
		for(i=0;i<rowLength;i++){
			
			for(j=0;j<colLength;j++){

				// The int overload of Random.Range excludes its maximum, so this yields 1 to 4.
				int_Random = Random.Range(1,5);
				
				
				arr[i,j] = int_Random;
				
				
				Button[i,j] = Instantiate(Resources.Load("Prefab/PrefabLabel"),Vector3.zero,Quaternion.identity)as GameObject;
				// Every other method finds the cell again by this "row_col" name. itemClicked
				// parses it, list_ToDestroy stores it and GameObject.Find looks it up, so renaming
				// a cell breaks all of them.
				Button[i,j].gameObject.name = i.ToString() + "_" + j.ToString();
				Button[i,j].gameObject.transform.parent = this.UIGrid.transform;
				
				Button[i,j].gameObject.transform.localPosition = new Vector3(x,y,0);
				Button[i,j].transform.localScale = Vector3.one;
				
				x = x+60;
				
				// Points the cell's UIButtonMessage at UIRoot, so the click message goes to that
				// object instead of the cell.
				Button[i,j].GetComponent<UIButtonMessage>().target = this.UIRoot;
				
				
				if(arr[i,j] == 1){
				
				GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName = "boubble_green";
					Button[i,j].gameObject.tag = "Green";
				}
				
				if(arr[i,j] == 2){
					
					GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName = "boubble_red";
					Button[i,j].gameObject.tag = "Red";
				}
				
				if(arr[i,j] == 3){
					
					GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName = "boubble_blue";
					Button[i,j].gameObject.tag = "Blue";
				}
				
				if(arr[i,j] == 4){
					
					GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName = "boubble_yellow";
					Button[i,j].gameObject.tag = "Yellow";
				}
				
				ButtonPosition[i,j] = Button[i,j].transform.position;
				
				
				
			}
			
			// End of a row: the next row sits 58 units lower and x returns to the first column.
			y = y-58;
			x = 10;
		
		}
		
		
		
	}
	
	
	/// <summary>
	/// Handles a tapped cell, passed as go. While any prompt or the submit board is open, it only
	/// sets the lock and returns. Otherwise, if taps are unlocked, it locks them, parses the cell
	/// from its name and starts the move. A tap that arrives while locked is dropped, not queued.
	/// </summary>
	void itemClicked(GameObject go){
		
		
		if(NGUITools.GetActive(object_PausePromptSprit) == true || NGUITools.GetActive(object_LevelCompletionSprite) == true
			|| NGUITools.GetActive(object_LevelFailedSprite) == true || NGUITools.GetActive(object_Panel_SubmitBoard) == true ){
			_isInputLocked = true;
			return;
		}
	
		if (_isInputLocked == false){
		
			_isInputLocked = true;
				
				string str = go.name;
				
				string[] s = str.Split ('_');
			
				
				// For "3_5", s is {"3", "5"}, giving row 3 and column 5.
				row_ClickedCube = int.Parse(s[0]);
				
				col_ClickedCube = int.Parse(s[1]);
				
				// The tapped cell goes in first. A tap with no matching neighbour therefore leaves
				// Count at 1, below the 2 needed to score.
				list_ToDestroy.Add(str);
				
				ConnectedCubes();
				
				
				// Started by name so the coroutine can restart and stop itself under the same
				// name.
				StartCoroutine("Cube_Anim_Wait_Score");
				
				
				
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Plays the break frames on the listed cells, one frame every 0.1 s, by starting a fresh copy
	/// of itself after each frame instead of looping. After four frames, or at once when fewer than
	/// two cells are listed, it resets the counter and hands over to Cube_Anim_Wait_Score_Reverse.
	/// </summary>
	IEnumerator Cube_Anim_Wait_Score(){
		
		yield return new WaitForSeconds(0.1f);
		
		if(list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length-1){
			COUNTER_ANIMATION ++;
			
			for(int i = 0; i < list_ToDestroy.Count; i++){
				
				
				GameObject object_Break = GameObject.Find(list_ToDestroy[i]);
				// Cells are drawn at 70 by 70 while animating; the refill methods set changed
				// cells back to 50.
				object_Break.GetComponent<UISprite>().width = 70;
				object_Break.GetComponent<UISprite>().height = 70;
				
				// The tapped cell's code picks the colour for every listed cell. The scans only
				// add cells equal to it, so all listed cells share that code.
				if(arr[row_ClickedCube,col_ClickedCube] == 1){
					
					object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Green[COUNTER_ANIMATION];
				}else if(arr[row_ClickedCube,col_ClickedCube] == 2){
					
					object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Red[COUNTER_ANIMATION];
				}
				else if(arr[row_ClickedCube,col_ClickedCube] == 3){
					
					object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Blue[COUNTER_ANIMATION];
				}
				
				else if(arr[row_ClickedCube,col_ClickedCube] == 4){
					
					object_Break.GetComponent<UISprite>().spriteName = cube_Animation_Yellow[COUNTER_ANIMATION];
				}
				
				
				
			}
			StartCoroutine("Cube_Anim_Wait_Score");
			
			
		}else{
			
			COUNTER_ANIMATION = 0;
			StopCoroutine("Cube_Anim_Wait_Score");
			
			StartCoroutine("Cube_Anim_Wait_Score_Reverse");
			
			
		}
			
		
	}
	
	/// <summary>
	/// Applies a finished move. With two or more listed cells, it refills arr, scores one point per
	/// cell and checks the target. It then redraws every cell's sprite from arr so no animation
	/// frame is left showing. With fewer cells, it only clears the list.
	/// </summary>
	void itemClickedPartTwo(){
		
		if(list_ToDestroy.Count >= 2){
			
			ReplaceArray_ToDeleted_Cell();
			// A tap with two matches to its right and one below lists four names and scores four
			// points.
			score = score + list_ToDestroy.Count;
			
			// This check runs on every scoring move once the target is met, not only the first
			// one.
			if(score >= target_score){
				RegularContent.score_1_50 = score;
				ScoreSubmission();
				
			}
			
			// Clearing the list marks the move as over for Update and Button_Resume.
			list_ToDestroy.Clear();
			
			for(int i=0;i<rowLength;i++)
			{
				for(int j=0;j<colLength;j++)
				{
					if(arr[i,j]==1)
					{
						if(Button[i,j].GetComponent<UISprite>().spriteName != "boubble_green")
						{
							Button[i,j].GetComponent<UISprite>().spriteName="boubble_green";
															
						}
					}
					
					else if(arr[i,j]==2)
					{
						if(Button[i,j].GetComponent<UISprite>().spriteName != "boubble_red")
						{
							Button[i,j].GetComponent<UISprite>().spriteName="boubble_red";
														
						}
					}
					
					else if(arr[i,j]==3)
					{
						if(Button[i,j].GetComponent<UISprite>().spriteName != "boubble_blue")
						{
							Button[i,j].GetComponent<UISprite>().spriteName="boubble_blue";
														
						}
					}
					
					else if(arr[i,j]==4)
					{
						if(Button[i,j].GetComponent<UISprite>().spriteName != "boubble_yellow")
						{
							Button[i,j].GetComponent<UISprite>().spriteName="boubble_yellow";
														
						}
					}
				
					
				}
			}
			
			
			label_ScoreLabel.text = string.Empty + score;
			
		}else{
			list_ToDestroy.Clear();
		}
		
	
		
	}
	
	
	
	/// <summary>
	/// Collects only straight runs through the tapped cell in the four directions, a plus shape,
	/// not every connected cell of that colour. Example: row 2 is [3,3,3,1] and column 1 from the
	/// top is [2,3,3,4]. Tapping 2_1 adds 2_2, 2_0 and 1_1, giving east 2, west 0, south 2 and
	/// north 1. The four directions are disjoint, so no name is added twice.
	/// </summary>
	void ConnectedCubes(){
		
		row_original = row_ClickedCube;
		col_original = col_ClickedCube;

		// Any exception from the scans is caught and discarded here, so the move carries on with
		// whatever the list holds at that point.
		try{
		
			RightEast_NeighbourCheck();

			LeftWest_NeighbourCheck();
			
			DownSouth_NeighbourCheck();
	
			UpNorth_NeighbourCheck();
			
		}catch(System.Exception){}
	}
	
	
	
	
	/// <summary>
	/// Walks right while each next cell equals the current one, adding its name, so every added
	/// cell equals the tapped one. The last column reached is kept and the cursor reset, so the
	/// next scan starts from the tapped cell.
	/// </summary>
	void RightEast_NeighbourCheck(){
		
		while(((col_ClickedCube+1) < colLength) && 
		(arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube,col_ClickedCube+1])){
			
			str = row_ClickedCube + "_" + (col_ClickedCube+1);
			list_ToDestroy.Add(str);

			col_ClickedCube= col_ClickedCube+1;
			
			
		}
		
		last_eastRight_col_matched = col_ClickedCube;
		col_ClickedCube = col_original;
		
	}
	
	
	/// <summary>
	/// Mirror of the right scan, walking toward column 0.
	/// </summary>
	void LeftWest_NeighbourCheck(){
		
		while(((col_ClickedCube-1) >= 0) && (arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube,col_ClickedCube-1])){
			
			str = row_ClickedCube + "_" + (col_ClickedCube-1);
			list_ToDestroy.Add(str);			
			
			col_ClickedCube= col_ClickedCube-1;
			
			
		}
		
		last_westLeft_col_matched = col_ClickedCube;
		col_ClickedCube = col_original;
		
	}
	
	/// <summary>
	/// Walks down the tapped column toward rowLength - 1. last_southDown_row_matched stays at the
	/// tapped row if the cell below differs.
	/// </summary>
	void DownSouth_NeighbourCheck(){
		
		while(((row_ClickedCube+1) < rowLength) && (arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube+1,col_ClickedCube])){
			
			str = (row_ClickedCube+1) + "_" + col_ClickedCube;
			list_ToDestroy.Add(str);			
			
			row_ClickedCube = row_ClickedCube+1;
		}
		
		last_southDown_row_matched = row_ClickedCube;
		row_ClickedCube = row_original;
		
	}
	
	/// <summary>
	/// Walks up toward row 0. A result of 0 means the vertical run reaches the top row, and
	/// ReplaceArray_ToDeleted_Cell uses that to choose its branch.
	/// </summary>
	void UpNorth_NeighbourCheck(){
		
		while(((row_ClickedCube-1) >= 0) && (arr[row_ClickedCube,col_ClickedCube] == arr[row_ClickedCube-1,col_ClickedCube])){
			
			str = (row_ClickedCube-1) + "_" + col_ClickedCube;
			list_ToDestroy.Add(str);			
			
			row_ClickedCube = row_ClickedCube-1;
		}

		last_northUP_row_matched = row_ClickedCube;
		row_ClickedCube = row_original;
	}
	
	//**** Array Replace_Algorithmically_Style
	void ReplaceArray_ToDeleted_Cell(){
	
		
		// Refills the cleared cells, handling the vertical run first. If the run stops below row
		// 0, the cells above it drop down; if it reaches row 0, it is re-rolled in place. In the
		// ConnectedCubes example (north 1, south 2, column 1), arr[2,1] takes arr[0,1], then rows
		// 1 and 0 get new random codes.
		if(last_northUP_row_matched != 0){
			
			UpDown_NorthSouth_ArrayReplace();			
			
		}else{
			
			WholeColumn_ArrayReplace();
			
		}
		
			//Right or East check
			if(row_ClickedCube != 0){
				// For a tapped row above 0, each column of a horizontal run drops one row and gets
				// a new code at row 0; in the example, column 2 and then column 0. Row 0 runs are
				// re-rolled inside WholeColumn_ArrayReplace instead, which always handles a tapped
				// row 0 because last_northUP_row_matched is then 0.
				if( last_eastRight_col_matched != col_ClickedCube){
					
					RightEast_ArrayReplace();
				}
				
				//Left or West check
				if( last_westLeft_col_matched != col_ClickedCube){
					
					LeftWest_ArrayReplace();
				}
			}
		
	}
	
	/// <summary>
	/// Moves the column's cells above the run down onto it, bottom first, then fills the top rows
	/// with random codes. Each changed cell gets its sprite, a 50 by 50 size and its tag. Trace
	/// with north 3 and south 4: rows 2, 1 and 0 are copied to 4, 3 and 2, south ends at 1, and
	/// rows 1 and 0 are re-rolled, as many new cells as the run had.
	/// </summary>
	void UpDown_NorthSouth_ArrayReplace(){
		
		while(last_northUP_row_matched > 0){
			
			// Copying bottom first means each source row is read before it is overwritten.
			arr[last_southDown_row_matched,col_ClickedCube] = arr[last_northUP_row_matched -1, col_ClickedCube];
		
				
				if(arr[last_southDown_row_matched,col_ClickedCube]==1)
				{
			
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
			// Puts back the size changed by the 70 by 70 animation.
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
			Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Green";
				}
				
				
				if(arr[last_southDown_row_matched,col_ClickedCube]==2)
				{
			
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Red";
				}
			
				
				if(arr[last_southDown_row_matched,col_ClickedCube]==3)
				{
			
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Blue";
				}
				
			
				if(arr[last_southDown_row_matched,col_ClickedCube]==4)
				{
			
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Yellow";
				}
			
			
		
			// Both cursors move up together, so the gap between them stays the run length minus
			// one.
			last_northUP_row_matched = last_northUP_row_matched-1;
			last_southDown_row_matched = last_southDown_row_matched-1;
			
		}
		
	
		//======================================================================
		
		
		while(last_southDown_row_matched >= 0){
			
			// last_southDown_row_matched now counts down to -1, so every row from it up to row 0
			// is re-rolled.
			int_Random = Random.Range(1,5);
			
			arr[last_southDown_row_matched,col_ClickedCube] = int_Random;
			
			
			if(arr[last_southDown_row_matched,col_ClickedCube]==1)
			{
			
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Green";
			}
			
			
			if(arr[last_southDown_row_matched,col_ClickedCube]==2)
			{
			
				GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
				GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Red";
			}
			
			
			if(arr[last_southDown_row_matched,col_ClickedCube]==3)
			{
			
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Blue";
			}
			
			
			if(arr[last_southDown_row_matched,col_ClickedCube]==4)
			{
			
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_southDown_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_southDown_row_matched,col_ClickedCube].gameObject.tag = "Yellow";
			}
			
			
			last_southDown_row_matched = last_southDown_row_matched-1;
		}
		
	}
	
	/// <summary>
	/// Handles each run column right of the tapped one, from last_eastRight_col_matched down to
	/// col_ClickedCube + 1. It shifts the rows from 0 to the tapped row down by one and re-rolls
	/// row 0. It needs row_ClickedCube above 0: with row 0 the inner loop never runs, m stays 0 and
	/// nothing changes. For tapped row 3, row 3 takes row 2, row 2 takes row 1, row 1 takes row 0,
	/// then row 0 is new.
	/// </summary>
	void RightEast_ArrayReplace(){
		
		int m = 0;

		while( last_eastRight_col_matched > col_ClickedCube){
			// row_ClickedCube serves as the row cursor here and is restored from row_original
			// after each column.
			while(row_ClickedCube > 0){
				
				
				arr[row_ClickedCube,last_eastRight_col_matched] = arr[row_ClickedCube-1, last_eastRight_col_matched];
				
				
				if(arr[row_ClickedCube,last_eastRight_col_matched]==1)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Green";
				}
				
				
				if(arr[row_ClickedCube,last_eastRight_col_matched]==2)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Red";
				}
				
				
				if(arr[row_ClickedCube,last_eastRight_col_matched]==3)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Blue";
				}
				
				
				if(arr[row_ClickedCube,last_eastRight_col_matched]==4)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
				
				// m is 1 when the inner loop stops, so the following for loop runs once, for row
				// 0.
				m = row_ClickedCube;
				row_ClickedCube = row_ClickedCube -1;
				
			}
			
			for(;m > 0; m--){
				
				int_Random = Random.Range(1,5);
				
				arr[m-1,last_eastRight_col_matched] = int_Random;
				
				if(arr[m-1,last_eastRight_col_matched]==1)
				{
					
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_eastRight_col_matched].gameObject.tag = "Green";
				}
				
				
				if(arr[m-1,last_eastRight_col_matched]==2){
					
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_eastRight_col_matched].gameObject.tag = "Red";
				}
				
				
				if(arr[m-1,last_eastRight_col_matched]==3)
				{
					
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_eastRight_col_matched].gameObject.tag = "Blue";
				}
				
				
				if(arr[m-1,last_eastRight_col_matched]==4)
				{
					
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
				
			}
			// Uses up last_eastRight_col_matched, which equals col_ClickedCube when the method
			// returns.
			last_eastRight_col_matched = last_eastRight_col_matched-1;
			row_ClickedCube = row_original;
		}
		
		
	}
	
	
	//====
	void LeftWest_ArrayReplace(){
		
		// Mirror of RightEast_ArrayReplace for the columns left of the tapped one, from
		// last_westLeft_col_matched up to col_ClickedCube - 1. It too leaves its run bound equal
		// to col_ClickedCube.
		int m = 0;

		while( last_westLeft_col_matched < col_ClickedCube){
			while(row_ClickedCube > 0){
				
				
				arr[row_ClickedCube,last_westLeft_col_matched] = arr[row_ClickedCube-1, last_westLeft_col_matched];
				
				
				if(arr[row_ClickedCube,last_westLeft_col_matched]==1)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Green";
				}
				
				
				if(arr[row_ClickedCube,last_westLeft_col_matched]==2)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Red";
				}
				
				
				if(arr[row_ClickedCube,last_westLeft_col_matched]==3)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				
				
				if(arr[row_ClickedCube,last_westLeft_col_matched]==4)
				{
					
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find(row_ClickedCube.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[row_ClickedCube,last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
				
				m = row_ClickedCube;
				row_ClickedCube = row_ClickedCube -1;
				
			}
			
			for(;m > 0; m--){
				
				int_Random = Random.Range(1,5);
				
				arr[m-1,last_westLeft_col_matched] = int_Random;
				
				if(arr[m-1,last_westLeft_col_matched]==1)
				{
					
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_westLeft_col_matched].gameObject.tag = "Green";
				}
				
				
				if(arr[m-1,last_westLeft_col_matched]==2){
					
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_westLeft_col_matched].gameObject.tag = "Red";
				}
				
				
				if(arr[m-1,last_westLeft_col_matched]==3)
				{
					
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				
				
				if(arr[m-1,last_westLeft_col_matched]==4)
				{
					
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
					GameObject.Find((m-1).ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
					Button[m-1,last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
				
			}
			last_westLeft_col_matched = last_westLeft_col_matched+1;
			row_ClickedCube = row_original;
		}
		
		
	}
	
	//===
	
	
	void WholeColumn_ArrayReplace(){
		
		// Used when the vertical run reaches row 0, so there is nothing above to drop. Rows from
		// last_northUP_row_matched to last_southDown_row_matched of the tapped column are
		// re-rolled in place. When the tapped row is 0, the horizontal run in row 0 is re-rolled
		// as well. The horizontal bounds are saved first because those loops use them up.
		int temp_eastRightCol = last_eastRight_col_matched;
		int temp_westLeftCol = last_westLeft_col_matched;
		
		while(last_northUP_row_matched <= last_southDown_row_matched){
			
			int_Random = Random.Range(1,5);
			
			arr[last_northUP_row_matched,col_ClickedCube] = int_Random;
			
			
			if(arr[last_northUP_row_matched,col_ClickedCube]==1)
			{
			
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_northUP_row_matched,col_ClickedCube].gameObject.tag = "Green";
			}
			
			
			if(arr[last_northUP_row_matched,col_ClickedCube]==2)
			{
			
				GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
				GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_northUP_row_matched,col_ClickedCube].gameObject.tag = "Red";
			}
			
			
			if(arr[last_northUP_row_matched,col_ClickedCube]==3)
			{
			
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_northUP_row_matched,col_ClickedCube].gameObject.tag = "Blue";
			}
			
			
			if(arr[last_northUP_row_matched,col_ClickedCube]==4)
			{
			
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().width=50;
			GameObject.Find(last_northUP_row_matched.ToString() + "_" + col_ClickedCube.ToString()).GetComponent<UISprite>().height=50;
					Button[last_northUP_row_matched,col_ClickedCube].gameObject.tag = "Yellow";
			}
			
			
			last_northUP_row_matched = last_northUP_row_matched+1;
		}//End while
			
			// The loop above pushed the cursor past the run; resetting it to 0 makes the row-0
			// loops below write to row 0.
			last_northUP_row_matched = 0;
			
			
			// Example: tapping 0_2 with a run to column 4 re-rolls 0_4 and then 0_3. The left run
			// is handled the same way after the right bound is restored.
			if(row_ClickedCube == 0){
				
				while(last_eastRight_col_matched > col_ClickedCube){
					
						int_Random = Random.Range(1,5);
						
						arr[last_northUP_row_matched,last_eastRight_col_matched] = int_Random;
						
						
						if(arr[last_northUP_row_matched,last_eastRight_col_matched]==1)
						{
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
							Button[last_northUP_row_matched,last_eastRight_col_matched].gameObject.tag = "Green";
						}
						
						
						if(arr[last_northUP_row_matched,last_eastRight_col_matched]==2)
						{
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
							Button[last_northUP_row_matched,last_eastRight_col_matched].gameObject.tag = "Red";
						}
						
						
						if(arr[last_northUP_row_matched,last_eastRight_col_matched]==3)
						{
							
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
							Button[last_northUP_row_matched,last_eastRight_col_matched].gameObject.tag = "Blue";
						}
						
						if(arr[last_northUP_row_matched,last_eastRight_col_matched]==4)
						{
							
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().width=50;
							GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_eastRight_col_matched.ToString()).GetComponent<UISprite>().height=50;
							Button[last_northUP_row_matched,last_eastRight_col_matched].gameObject.tag = "Yellow";
						}
							
							last_eastRight_col_matched = last_eastRight_col_matched-1;
					
				}//End while_2
				
				last_eastRight_col_matched = temp_eastRightCol;
				
				while(last_westLeft_col_matched < col_ClickedCube){
					
					int_Random = Random.Range(1,5);
					
					arr[last_northUP_row_matched,last_westLeft_col_matched] = int_Random;
					
					if(arr[last_northUP_row_matched,last_westLeft_col_matched]==1)
					{
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button[last_northUP_row_matched,last_westLeft_col_matched].gameObject.tag = "Green";
					}
					
					
					if(arr[last_northUP_row_matched,last_westLeft_col_matched]==2)
					{
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button[last_northUP_row_matched,last_westLeft_col_matched].gameObject.tag = "Red";
					}
					
					
					if(arr[last_northUP_row_matched,last_westLeft_col_matched]==3)
					{
						
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button[last_northUP_row_matched,last_westLeft_col_matched].gameObject.tag = "Blue";
					}
					
					if(arr[last_northUP_row_matched,last_westLeft_col_matched]==4)
					{
						
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().width=50;
						GameObject.Find(last_northUP_row_matched.ToString() + "_" + last_westLeft_col_matched.ToString()).GetComponent<UISprite>().height=50;
						Button[last_northUP_row_matched,last_westLeft_col_matched].gameObject.tag = "Yellow";
					}
					
					
					last_westLeft_col_matched = last_westLeft_col_matched+1;
				}//End while_3
				
				last_westLeft_col_matched = temp_westLeftCol;
				
			}//End if
		
	}//End function
	

	/// <summary>
	/// Loads the scene named "test" with the legacy Application.LoadLevel.
	/// </summary>
	void Back_From_GameScreen(){
		

		Application.LoadLevel("test");
	}
	
	
	
	/// <summary>
	/// On the first visit only, flags the current level's LevelArray entry from 0 to 1 and saves
	/// the array through PlayerPrefsX under "LevelArray". It then locks taps and shows the
	/// completion prompt.
	/// </summary>
	void LevelCompletePrompt(){
		
		if(RegularContent.LevelArray[RegularContent.level_clicked] == 0){
			
			RegularContent.LevelArray[RegularContent.level_clicked] = 1;
			PlayerPrefsX.SetIntArray("LevelArray",RegularContent.LevelArray);
		}
		
		_isInputLocked = true;
		
		NGUITools.SetActive(object_LevelCompletionSprite,true);
		
	}
	
	
	/// <summary>
	/// Reloads the score-mode scene. Its Start reads RegularContent's current size, level and
	/// target again.
	/// </summary>
	void Button_Replay_Score(){
		
		rowLength = RegularContent.row_NumberSelection;
		colLength = RegularContent.column_NumberSelection;
		
		Application.LoadLevel("cubegameScore");
	}
	
	/// <summary>
	/// Writes the grid size back to RegularContent, increments level_clicked and raises the target
	/// by 40: from level 3 with target T, the next scene gets level 4 and T + 40. At level 11, the
	/// target becomes 40, targetTime_accordingTo_Level is set to 30 and the scene "cubegameTime"
	/// loads instead.
	/// </summary>
	void Button_Next_Score(){
		
		RegularContent.row_NumberSelection = rowLength;
		RegularContent.column_NumberSelection = colLength;
		
		RegularContent.level_clicked = RegularContent.level_clicked+1;
		RegularContent.targetScore_accordingTo_level = RegularContent.targetScore_accordingTo_level + 40;
		
		if(RegularContent.level_clicked == 11){
			
			RegularContent.targetScore_accordingTo_level = 40;
			RegularContent.targetTime_accordingTo_Level = 30;
			Application.LoadLevel("cubegameTime");
		}else{
		
		Application.LoadLevel("cubegameScore");
		}
	}
	
	void Button_Menu_Pause(){
		
		Application.LoadLevel("test");
	}
	
	/// <summary>
	/// Setting the lock stops taps while paused. Button_Resume clears it, unless a tapped move is
	/// still animating: the end of that move clears it.
	/// </summary>
	void Button_Pause(){
		
		_isInputLocked = true;
		NGUITools.SetActive(object_PausePromptSprit,true);
	}
	
	void Button_Resume(){
		
		_isInputLocked = list_ToDestroy.Count > 0;
		NGUITools.SetActive(object_PausePromptSprit,false);
	}
	
	void Button_Menu_failed(){
		
		Application.LoadLevel("test");
	}
	
	
	
	/// <summary>
	/// Opens the submit board and calls SetStart on the SubmitScoreUI of the object named "UI
	/// Root". While the board is open, itemClicked refuses taps and Escape closes the board.
	/// </summary>
	void Button_Score_Submit(){
		
			NGUITools.SetActive(object_Panel_SubmitBoard,true);
		
			GameObject.Find("UI Root").transform.GetComponent<SubmitScoreUI>().SetStart();
	}
	
	
	/// <summary>
	/// Counts equal neighbour pairs over the whole board, testing right, left, down and up of each
	/// cell, so each pair counts twice. A count of 0 means no tap can score, so taps are locked and
	/// Cube_Anim_Regenerate re-rolls the board. For [[1,2],[3,4]] every test fails and the board is
	/// regenerated.
	/// </summary>
	void None_Match_Condition(){
		
		isMatchCounter = 0;
		
		for(i=0;i<rowLength;i++){
			
			for(j=0;j<colLength;j++){
				
				try{
				
				// Each bound check keeps the index inside arr before the neighbour is read.
				if(j+1 < colLength){
					if(arr[i,j]==arr[i,j+1]){
						_isMatched_Right = true;
						isMatchCounter = isMatchCounter +1;
					}else{
						
						_isMatched_Right = false;
					}
				}
				
				if(j-1 >=0){
					if(arr[i,j]==arr[i,j-1]){
						_isMatched_Left = true;
						isMatchCounter = isMatchCounter +1;
					}else{
						_isMatched_Left = false;
					}
				}
				
				if(i+1 < rowLength){
					if(arr[i,j]==arr[i+1,j]){
						_isMatched_Down = true;	
						isMatchCounter = isMatchCounter +1;
					}else{
						_isMatched_Down = false;
					}
				}
				
				if(i-1 >=0){
					if(arr[i,j]==arr[i-1,j]){
						_isMatched_Up = true;
						isMatchCounter = isMatchCounter +1;
					}else{
						_isMatched_Up = false;
					}
				}
				
				if(_isMatched_Right == false && _isMatched_Left == false && _isMatched_Down == false && _isMatched_Up == true){
					
				}
				}catch(System.Exception){}
			}
			
		}
		
		if(isMatchCounter == 0){
			_isInputLocked = true;
			
			StartCoroutine("Cube_Anim_Regenerate");
		}
		
		
		
	}
	
	
	/// <summary>
	/// Re-rolls every cell with a fresh code and the matching sprite and tag; cell sizes are left
	/// as they are.
	/// </summary>
	void Regenerate_Array(){
		
		for(i=0;i<rowLength;i++){
			
			for(j=0;j<colLength;j++){

				int_Random = Random.Range(1,5);
				
				
				arr[i,j] = int_Random;
				
				
				if(arr[i,j]==1)
				{
					
					GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName="boubble_green";
					Button[i,j].gameObject.tag = "Green";
				}
				
				
				if(arr[i,j]==2)
				{
					
					GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName="boubble_red";
					Button[i,j].gameObject.tag = "Red";
				}
				
				
				if(arr[i,j]==3)
				{
					
					GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName="boubble_blue";
					Button[i,j].gameObject.tag = "Blue";
				}
				
				
				if(arr[i,j]==4)
				{
					
					GameObject.Find(i.ToString() + "_" + j.ToString()).GetComponent<UISprite>().spriteName="boubble_yellow";
					Button[i,j].gameObject.tag = "Yellow";
				}
				
			}//End Coloumn loop
			
		}//End Row loop
		
	}//End Function
	
	
	//***Cube 2nd ANIMATION Wait
	IEnumerator Cube_Anim_Wait_Score_Reverse(){
		
		// Second animation stage: frames 1 to 4 of cube_Animation_Swap, 0.05 s apart, on the
		// listed cells, again restarting itself after each frame. With fewer than two cells it
		// finishes on the first tick, which is how a tap with no match ends without animating.
		yield return new WaitForSeconds(0.05f);
		
		if(list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length-1){
			COUNTER_ANIMATION ++;
			
			for(int i = 0; i < list_ToDestroy.Count; i++){
				
				
				GameObject object_Break_Reverse = GameObject.Find(list_ToDestroy[i]);
				object_Break_Reverse.GetComponent<UISprite>().width = 70;
				object_Break_Reverse.GetComponent<UISprite>().height = 70;
				
				object_Break_Reverse.GetComponent<UISprite>().spriteName = cube_Animation_Swap[COUNTER_ANIMATION];
				
				
			}
			
			
			
			StartCoroutine("Cube_Anim_Wait_Score_Reverse");
			
			
		}else{
			
			COUNTER_ANIMATION = 0;
			StopCoroutine("Cube_Anim_Wait_Score_Reverse");
			
			// Released before the move is applied, so that a lock set by the level's end or by
			// None_Match_Condition for Cube_Anim_Regenerate stays set.
			_isInputLocked = false;
			
			// None_Match_Condition has to come after the refill, because it checks the board that
			// the move just produced.
			itemClickedPartTwo();
			
			None_Match_Condition();
			
		}
		
		
		
	}
	//***---
	
	
	//***Cube 3rd Regenerate ANIMATION Wait
	IEnumerator Cube_Anim_Regenerate(){
		
		// Plays four frames of cube_Animation_Swap over every cell, 0.1 s apart; then
		// Regenerate_Array re-rolls the board and taps unlock. COUNTER_ANIMATION starts at 0 here
		// because Cube_Anim_Wait_Score_Reverse reset it before calling None_Match_Condition.
		yield return new WaitForSeconds(0.1f);
		
		if(COUNTER_ANIMATION < cube_Animation_Green.Length-1){
			COUNTER_ANIMATION ++;
			
			for(i=0;i<rowLength;i++){
				
				for(j=0;j<colLength;j++){
					
					System.Threading.Thread.Sleep(5);
					
					GameObject object_Break_Regenerate = GameObject.Find(i.ToString() + "_" + j.ToString());
					
					object_Break_Regenerate.GetComponent<UISprite>().spriteName = cube_Animation_Swap[COUNTER_ANIMATION];
						
					
				}
				
			}
			
			
			
			StartCoroutine("Cube_Anim_Regenerate");
			
		}else{
			
			COUNTER_ANIMATION = 0;
			StopCoroutine("Cube_Anim_Regenerate");
			
			Regenerate_Array();
			
			_isInputLocked = false;
			
		}
		
		
		
	}
	//***---
	
	

	void ScoreSubmission(){

		// Compares the score with the best stored in PlayerPrefs under "Old_Score". With no stored
		// key and a positive score, or with a score above the stored one, it stores the score and
		// opens the submit board. Otherwise it shows the completion prompt through
		// SetSubmitScore_Off. With no key and a score of 0, GetInt returns 0, so 0 > 0 fails and
		// the Off path runs.
		if(!PlayerPrefs.HasKey("Old_Score") && RegularContent.score_1_50 > 0){

			PlayerPrefs.SetInt("Old_Score", RegularContent.score_1_50);	
			SetSubmitScore_On();

		}else{

			old_score = PlayerPrefs.GetInt("Old_Score");

			if(RegularContent.score_1_50 > old_score){

				PlayerPrefs.SetInt("Old_Score",RegularContent.score_1_50);
				SetSubmitScore_On();

			}else{

				SetSubmitScore_Off();
			}

		}

	}


	/// <summary>
	/// Opens the submit board in place of the completion prompt and starts the SubmitScoreUI on "UI
	/// Root". It leaves _isInputLocked as it is; itemClicked's panel check refuses taps while the
	/// board is open.
	/// </summary>
	public void SetSubmitScore_On(){
	
		NGUITools.SetActive(object_Panel_SubmitBoard,true);
		NGUITools.SetActive(object_LevelCompletionSprite,false);
		GameObject.Find("UI Root").transform.GetComponent<SubmitScoreUI>().SetStart();
	}

	/// <summary>
	/// Hides the submit board, then does what LevelCompletePrompt does: flag the level in
	/// LevelArray once, lock taps and show the completion prompt.
	/// </summary>
	public void SetSubmitScore_Off(){

		NGUITools.SetActive(object_Panel_SubmitBoard,false);
		
		if(RegularContent.LevelArray[RegularContent.level_clicked] == 0){
			
			RegularContent.LevelArray[RegularContent.level_clicked] = 1;
			PlayerPrefsX.SetIntArray("LevelArray",RegularContent.LevelArray);
		}
		
		_isInputLocked = true;
		
		NGUITools.SetActive(object_LevelCompletionSprite,true);	

	}


}
