/*
 * Runs a tap-to-match bubble board on an NGUI grid. Start reads the board size, level and target
 * score from RegularContent, builds rowLength by colLength cell objects named "row_col", and fills
 * the int grid arr with colour codes 1 to 4. A tap enters itemClicked, which collects the straight
 * same-colour runs through the tapped cell and then chains two frame-animation coroutines,
 * Cube_Anim_Wait_Score and SwapWait. When they finish, itemClickedPartTwo refills the matched
 * cells, adds the score and redraws every sprite from arr. Update handles Escape for the pause and
 * submit overlays, and each frame checks whether any two neighbours still match, regenerating the
 * board if none do. Many methods share row_ClickedCube, col_ClickedCube and the four
 * last_*_matched extents, so ConnectedCubes must run before the replace methods; _isInputLocked
 * keeps a second tap out until the chain ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The Button_* methods and Back_From_GameScreen take no arguments and are not called anywhere in
/// this class.
/// </summary>
public class test_Sc : MonoBehaviour {
	
	/// <summary>
	/// Receives the tap messages of every cell; ArrayGenerator sets it as each cell's
	/// UIButtonMessage target.
	/// </summary>
	public GameObject UIRoot;
	/// <summary>
	/// Parent of all cell objects, so the cells' local positions are relative to it.
	/// </summary>
	public GameObject UIGrid;

	private GameObject object_GameScreenSprite;

	/// <summary>
	/// Cell objects indexed [row, column]; each carries a tag naming its colour, which every writer
	/// of arr keeps in step with the code stored there.
	/// </summary>
	private GameObject[,] Button;

	private GameObject object_score_label;
	private GameObject	object_TargetScoreLabel;
	private UILabel 	label_ScoreLabel;
	private UILabel 	label_TargetScoreLabel;
	/// <summary>
	/// Running total: each applied match adds the number of cells it removed.
	/// </summary>
	private int			score;
	private int			target_score;
	
	private GameObject 	object_LevelLabel;
	private UILabel 	label_LevelLabel;
	
	private int 	level;

	private GameObject object_LevelCompletionSprite;
	private GameObject object_LevelFailedSprite;
	private GameObject object_PausePromptSprit;

	private GameObject object_Panel_SubmitBoard;
	private bool 	isDefaultClicked = false;
	private bool	isUserClicked = false;
	/// <summary>
	/// True from a tap until SwapWait finishes, and while the pause or level-complete overlays are
	/// shown; itemClicked ignores taps while it is set.
	/// </summary>
	private bool 	_isInputLocked = false;

	
	/// <summary>
	/// Written by None_Match_Condition for the neighbour last checked; the decision to regenerate
	/// reads only isMatchCounter.
	/// </summary>
	private bool _isMatched_Right;
	private bool _isMatched_Left;
	private bool _isMatched_Up;
	private bool _isMatched_Down;



	/// <summary>
	/// Count of equal neighbour pairs found in one None_Match_Condition pass; each pair is counted
	/// once from each of its two cells.
	/// </summary>
	private int isMatchCounter = 0;

	private int rowLength;
	/// <summary>
	/// Shared loop counters used by ArrayGenerator, None_Match_Condition and Regenerate_Array; the
	/// other loops declare their own i and j.
	/// </summary>
	private int i;
	private int colLength;
	private int j;
	/// <summary>
	/// Last colour code drawn; Random.Range(1,5) on ints yields 1 to 4 because the upper bound is
	/// exclusive.
	/// </summary>
	private int int_Random ;
	/// <summary>
	/// Tapped cell's row and column, parsed from its name. The neighbour checks and replace methods
	/// use these as cursors and restore them from row_original and col_original afterwards.
	/// </summary>
	private int row_ClickedCube;
	private int col_ClickedCube;

	/// <summary>
	/// Names ("row_col") of the cells in the current match, tapped cell first. itemClickedPartTwo
	/// empties it, so a non-empty list means a tap is still being processed.
	/// </summary>
	List<string > list_ToDestroy = new List<string >();
	/// <summary>
	/// Colour code of each cell: 1 green, 2 red, 3 blue, 4 yellow. Matching and scoring read this
	/// grid, and sprites are redrawn from it.
	/// </summary>
	int[,] arr;

	private int row_original;
	private int col_original;

	/// <summary>
	/// Extents found by ConnectedCubes: the top and bottom rows of the vertical run and the
	/// leftmost and rightmost columns of the horizontal run. Each equals the tapped cell's
	/// coordinate when that arm is empty. The replace methods consume and change them.
	/// </summary>
	private int last_northUP_row_matched ;
	private int last_southDown_row_matched;
	private int last_westLeft_col_matched;
	private int last_eastRight_col_matched;

	string str;
	/// <summary>
	/// World position of each cell, recorded once by ArrayGenerator.
	/// </summary>
	private	Vector3[,] ButtonPosition;
	/// <summary>
	/// The scene object named UIGrid; Start moves it by row_x and column_y to fit the board size.
	/// </summary>
	private	GameObject PanelTransfom;

	/// <summary>
	/// Local offset of the grid. row_x depends on the column count and column_y on the row count;
	/// CheckRow_Column sets both.
	/// </summary>
	private float row_x = 113f;
	private float column_y = -150f;

	#region Animation declaration
	/// <summary>
	/// Frame sprite names per colour for the break animation. Cube_Anim_Wait_Score shows entries 1
	/// to 4 and never entry 0, because it increments the counter before reading.
	/// </summary>
	private string[] cube_Animation_Green;
	private string[] cube_Animation_Red;
	private string[] cube_Animation_Blue;
	private string[] cube_Animation_Yellow;
	/// <summary>
	/// Current frame of the break animation; reset to 0 when the animation ends.
	/// </summary>
	private int COUNTER_ANIMATION = 0;

	/// <summary>
	/// Frames that SwapWait shows on one cell; as above, only entries 1 to 4 are shown.
	/// </summary>
	private string[] cube_Animation_Swap;
	private int COUNTER = 0;
	#endregion
	
	// Use this for initialization
	void Start () {

		#region Animation Sprite definition
		cube_Animation_Green =new string[5] {
			"ani_1_green",
			"ani_2_green",
			"ani_3_green",
			"ani_4_green",
			"blue_5",};
		cube_Animation_Red =new string[5] {
			"ani_1_red",
			"bubble_red_1",
			"bubble_red_2",
			"bubble_red_3",
			"blue_5",};
		cube_Animation_Blue =new string[5] {
			"boubble_blue",
			"boubble_blue_1",
			"boubble_blue_2",
			"boubble_blue_3",
			"blue_5",};
		cube_Animation_Yellow =new string[5] {
			"ani_1",
			"ani_2",
			"ani_3",
			"ani_4",
			"ani_5",};
		cube_Animation_Swap =new string[5] {
			"blue_5",
			"ani_4_red",
			"ani_3_red",
			"ani_2_red",
			"ani_1_red",};
		#endregion


		// Setup reads static state that the previous scene left in RegularContent. The two flags
		// choose between the default and the user board, and the user board also changes the
		// background sprite.
		isDefaultClicked = RegularContent._IsDefault;
		isUserClicked = RegularContent._IsUser;
		
		object_GameScreenSprite = GameObject.Find("GameScreenSprite");
		
		// If neither flag is set, rowLength and colLength keep their zero defaults and the arrays
		// below are empty.
		if(isDefaultClicked == true)
		{
			rowLength = RegularContent.row_NumberSelection;
			colLength = RegularContent.column_NumberSelection;
			
			isDefaultClicked = false;
		}
		else if(isUserClicked == true)
		{
			rowLength = RegularContent.row_NumberSelection;
			colLength = RegularContent.column_NumberSelection;

			object_GameScreenSprite.GetComponent<UISprite>().spriteName = "halloween2";
			
			isUserClicked = false;
		}

		// All three grids share the same dimensions; every loop here bounds rows by rowLength and
		// columns by colLength.
		Button = new GameObject[rowLength,colLength];
		arr = new int[rowLength,colLength];
		ButtonPosition = new Vector3[rowLength,colLength];

		// These lookups run before the overlays are hidden below, because GameObject.Find only
		// returns active objects; reversing the order would leave these fields null.
		object_score_label = GameObject .Find ("ScoreLabel");
		object_TargetScoreLabel = GameObject .Find ("TargetScoreLabel");
		object_LevelLabel = GameObject .Find ("LevelLabel");

		object_PausePromptSprit = GameObject .Find ("PausePromptSprit");

		object_LevelCompletionSprite = GameObject .Find ("LevelCompletionSprite");
		object_LevelFailedSprite = GameObject .Find ("LevelFailedSprite");
		object_Panel_SubmitBoard = GameObject .Find ("Panel - SubmitBoard");
		
		label_ScoreLabel = object_score_label.GetComponent<UILabel >();
		label_TargetScoreLabel = object_TargetScoreLabel.GetComponent <UILabel >();
		label_LevelLabel = object_LevelLabel.GetComponent <UILabel >();

		PanelTransfom = GameObject .Find("UIGrid" );
		
		// The target is whatever the level chain has built up in RegularContent; Button_Next_Score
		// raises it by 40 per level.
		target_score = RegularContent.targetScore_accordingTo_level;
		label_TargetScoreLabel .text =string .Empty +target_score;
		label_LevelLabel .text =string .Empty+RegularContent.level_clicked;


		// Offset chosen from the board size; for example, 6 rows and 5 columns give (78, -80, 0).
		CheckRow_Column(rowLength,colLength );
		PanelTransfom.transform .localPosition = new Vector3(row_x, column_y ,0);

		// Builds the board and fills arr before Update first runs None_Match_Condition on it.
		ArrayGenerator();
		NGUITools .SetActive (object_LevelCompletionSprite ,false);
		NGUITools .SetActive(object_LevelFailedSprite ,false);
		NGUITools .SetActive (object_PausePromptSprit ,false);
		NGUITools .SetActive (object_Panel_SubmitBoard ,false);
		
	}
	
	// Update is called once per frame
	void Update () {

		// Escape opens the pause prompt only when the game screen shows and no other overlay is
		// open. Setting _isInputLocked blocks taps while paused.
		if(NGUITools.GetActive (object_GameScreenSprite ) == true 
		                  &&  NGUITools .GetActive (object_PausePromptSprit) ==false
		                  &&  NGUITools .GetActive (object_LevelCompletionSprite ) == false
		                  &&  NGUITools .GetActive (object_LevelFailedSprite ) == false
		                  &&  NGUITools .GetActive (object_Panel_SubmitBoard ) == false
		                  &&  Input .GetKeyDown (KeyCode.Escape ) == true
		   )
		{
	
			_isInputLocked =true;
			NGUITools .SetActive (object_PausePromptSprit ,true);

		}
		else if ( NGUITools .GetActive (object_PausePromptSprit ) == true && NGUITools .GetActive (object_Panel_SubmitBoard ) ==false && Input .GetKeyDown (KeyCode.Escape ) == true)
		{
			// Escape again closes the prompt. Input stays locked if a tap is still mid-animation,
			// so the SwapWait that finishes it releases the lock instead.
			_isInputLocked =list_ToDestroy.Count > 0 ;
			NGUITools .SetActive (object_PausePromptSprit ,false);
		}
		else if ( NGUITools .GetActive (object_Panel_SubmitBoard ) == true &&  Input .GetKeyDown (KeyCode.Escape ) == true){
			// With the submit panel open, Escape closes only that panel and leaves the lock alone.
			NGUITools .SetActive (object_Panel_SubmitBoard ,false);
		}
				
		// Runs every frame, even during animations, so a board with no equal neighbours is
		// replaced on the next frame.
		None_Match_Condition();
	}
	
	#region CheckRow_Column
	/// <summary>
	/// Maps the board size to the grid offset. Each row above 4 raises column_y by 20 (4 rows give
	/// -120, 10 give 0), and each column above 4 moves row_x left by 35 (4 columns give 113, 7 give
	/// 8). Sizes outside those ranges fall back to the values for 4 rows and 4 columns.
	/// </summary>
	private void CheckRow_Column (int r, int c)
	{
		switch (r)
		{
		case 4:
			{
				column_y = -120;
				break;
			}
		case 5:
			{
				column_y = -100;
				break;
			}
		case 6:
			{
				column_y = -80;
				break;
			}
		case 7:
			{
				column_y = -60;
				break;
			}
		case 8:
			{
				column_y = -40;
				break;
			}
		case 9:
			{
				column_y = -20;
				break;
			}
		case 10:
			{
				column_y = 0;
				break;
			}
		default:
			{
				column_y = -120;
				break;
			}
		}
		switch (c)
		{
		case 4:
			{
				row_x = 113f;
				break;
			}
		case 5:
			{
				row_x = 78f;
				break;
			}
		case 6:
			{
				row_x = 43f;
				break;
			}
		case 7:
			{
				row_x = 8f;
				break;
			}
		default:
			{
				row_x = 113f;
				break;
			}
		}

	}
#endregion
	
	#region ArrayGenerator
	/// <summary>
	/// Creates one prefab instance per cell, spaced 60 units apart horizontally and 58 vertically,
	/// starting at local (10, 20); cell (2,3) lands at (190, -96). The "row_col" name is how every
	/// later GameObject.Find and itemClicked locate a cell, so names must keep that format.
	/// </summary>
	void ArrayGenerator()
	{
		float x = 10;
		float y = 20;

		for (i = 0; i < rowLength; i++)
		{
			for (j = 0; j < colLength; j++)
			{
				int_Random = Random .Range (1,5);
				arr[i,j] = int_Random ;
				
				// The as-cast yields null if the loaded resource is not a GameObject.
				Button [i,j]= Instantiate (Resources .Load ("Prefab/PrefabLabel")  ,Vector3 .zero,Quaternion .identity )as GameObject ;
				Button [i,j].gameObject .name =i.ToString ("")+"_"+j.ToString("") ;		
				Button [i,j].gameObject .transform.parent =this .UIGrid.transform  ;
				Button [i,j].gameObject.transform.localPosition = new Vector3(x, y, 0);
				Button [i,j].transform.localScale =Vector3 .one ;

				x += 60;
				
				// Taps on the cell are reported to UIRoot through this component.
				Button [i,j].GetComponent<UIButtonMessage>().target =this .UIRoot  ;
				
				// Code and tag must agree: 1 is Green, 2 Red, 3 Blue, 4 Yellow. The same mapping
				// is repeated in every method that writes arr.
				if( arr [i,j]==1)
				{
					GameObject.Find(i.ToString("")+"_"+j.ToString ("")).GetComponent<UISprite>().spriteName="boubble_green";
					Button [i,j].gameObject .tag ="Green"  ;
					
				}
				if( arr [i,j]==2)
				{
					GameObject.Find(i.ToString("")+"_"+j.ToString ("")).GetComponent<UISprite>().spriteName="boubble_red";	
					Button [i,j].gameObject .tag ="Red"  ;
				}
				if( arr [i,j]==3)
				{
					GameObject.Find(i.ToString("")+"_"+j.ToString ("")).GetComponent<UISprite>().spriteName="boubble_blue";	
					Button [i,j].gameObject .tag ="Blue"  ;
				}
				if (arr [i, j] == 4)
				{
					GameObject.Find(i.ToString("") + "_" + j.ToString("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					Button [i, j].gameObject.tag = "Yellow";
				}
				ButtonPosition [i,j] =Button [i,j].transform .position  ;
				
				
			}
			// Next row: move down 58 and return x to the left edge.
			y -= 58;
			x = 10;
			
		}
		
	}
#endregion
	
	#region Cube_Anim_Wait_Score
	/// <summary>
	/// Break animation. Every 0.1 seconds it advances COUNTER_ANIMATION, sets each matched cell to
	/// 70×70 with that frame of the tapped colour, and starts a fresh copy of itself. With four
	/// usable frames it takes five waits, about 0.5 seconds, before handing over to SwapWait. A
	/// lone tapped cell (fewer than 2 in the list) goes straight to SwapWait after one wait.
	/// </summary>
	IEnumerator Cube_Anim_Wait_Score()
	{
		yield return new WaitForSeconds (0.1f);	
		if (list_ToDestroy.Count >= 2 && COUNTER_ANIMATION < cube_Animation_Green.Length - 1)
		{
			COUNTER_ANIMATION++;
			for (int i = 0; i < list_ToDestroy.Count; i++)
			{
				GameObject object_Break = GameObject.Find(list_ToDestroy [i]);
				object_Break.GetComponent<UISprite> ().width = 70;
				object_Break.GetComponent<UISprite> ().height = 70;
					
				// The colour comes from the tapped cell. This works because ConnectedCubes
				// restored row_ClickedCube and col_ClickedCube, and every matched cell shares that
				// colour.
				if (arr [row_ClickedCube, col_ClickedCube] == 1)
				{
					object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Green [COUNTER_ANIMATION];
				}
					
				else if (arr [row_ClickedCube, col_ClickedCube] == 2)
				{
					object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Red [COUNTER_ANIMATION];
				}
				else if (arr [row_ClickedCube, col_ClickedCube] == 3)
				{
					object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Blue [COUNTER_ANIMATION];
				}
				else if (arr [row_ClickedCube, col_ClickedCube] == 4)
				{
					object_Break.GetComponent<UISprite> ().spriteName = cube_Animation_Yellow [COUNTER_ANIMATION];
				}
			}
			StartCoroutine ("Cube_Anim_Wait_Score");
		} else
		{
			
			// Reset so the next tap's animation starts again from frame 1.
			COUNTER_ANIMATION = 0;
			StopCoroutine ("Cube_Anim_Wait_Score");
			StartCoroutine("SwapWait");
		}
	}
	#endregion

	#region	itemClicked
	/// <summary>
	/// Entry point for a tap, given the tapped cell object. It parses row and column from the
	/// "row_col" name (for example, "3_5" gives row 3, column 5) and seeds list_ToDestroy with the
	/// tapped cell. It then collects the runs and starts the animation chain that ends in
	/// itemClickedPartTwo. int.Parse throws on a name in any other form.
	/// </summary>
	void itemClicked(GameObject go)
	{	
		// A tap holds _isInputLocked until its animations end, and both pause paths set it. The
		// animations run on while paused, so the pause prompt also stops taps.
		if(_isInputLocked == false && NGUITools .GetActive (object_PausePromptSprit) == false)
		{
			_isInputLocked = true;
			string str =go.name ;
			
			string[] split_str = str.Split('_');
			
			row_ClickedCube = int.Parse(split_str [0]);
			col_ClickedCube = int.Parse(split_str [1]);
			list_ToDestroy.Add(str );

			ConnectedCubes();
			StartCoroutine("Cube_Anim_Wait_Score");
		}
	}		//	End		// 	itemClicked


	/// <summary>
	/// Applies a tap once the animations finish. A match needs at least 2 cells; a 3-cell match
	/// adds 3 to the score. A smaller list is only cleared, leaving the board unchanged.
	/// </summary>
	private void itemClickedPartTwo()
	{
		
		if( list_ToDestroy.Count >= 2 )
		{
			
			// The refill must run while the extents and clicked coordinates still describe this
			// match, and before the list is cleared.
			ReplaceArray_ToDeleted_Cell();
			
			score = score + list_ToDestroy.Count ;
			
			// Reaching the target stores the score in RegularContent for the next scene and shows
			// the completion overlay, which locks input again.
			if(score >= target_score)
			{
				RegularContent.score_1_50 = score;
				LevelCompletePrompt();
			}
			
			list_ToDestroy.Clear();
			
			
			// Redraws every cell from arr, which also replaces leftover animation frames on cells
			// the refill methods did not touch.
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
					} else if (arr[i, j] == 2)
					{
						if (Button[i, j].GetComponent<UISprite>().spriteName != "boubble_red")
						{
							Button[i, j].GetComponent<UISprite>().spriteName = "boubble_red";
						}
					} else if (arr[i, j] == 3)
					{
						if (Button[i, j].GetComponent<UISprite>().spriteName != "boubble_blue")
						{
							Button[i, j].GetComponent<UISprite>().spriteName = "boubble_blue";
						}
					} else if (arr[i, j] == 4)
					{
						if (Button[i, j].GetComponent<UISprite>().spriteName != "boubble_yellow")
						{
							Button[i, j].GetComponent<UISprite>().spriteName = "boubble_yellow";
						}
					}
				}
			}
			label_ScoreLabel .text =string .Empty+score ;
		

		}
		else
		{
			list_ToDestroy.Clear();
		}

	}
#endregion
	
	#region ConnectedCubes
	/// <summary>
	/// Finds the matched cells as four straight arms from the tapped cell, not a flood fill, so
	/// same-colour cells joined only around a corner are left out. Example: in row 2 coloured R R R
	/// G, a tap at column 1 adds 2_2 and then 2_0, leaving an east extent of 2 and a west extent of
	/// 0. Each check restores its cursor, so the order of the four calls does not change the
	/// result.
	/// </summary>
	void ConnectedCubes()
	{
		row_original =row_ClickedCube ;
		col_original =col_ClickedCube  ;
		
		// Any exception in the checks is swallowed, and the list keeps whatever was added before
		// it.
		try
		{
			
			RightEast_NeighbourCheck();
			
			LeftWest_NeighbourCheck();
			
			DownSouth_NeighbourCheck();
			
			UpNorth_NeighbourCheck();
			
		}
		catch(System.Exception )
		{
		}
		
	}	//	End		//	ConnectedCubes
#endregion

	#region RightEast_NeighbourCheck
	/// <summary>
	/// Walks right while the next cell has the tapped colour, adding each name. The bound test
	/// comes first, so arr is never indexed past the last column. Stores the rightmost matched
	/// column, or the tapped column when nothing matches.
	/// </summary>
	void RightEast_NeighbourCheck()
	{
		
		while (col_ClickedCube + 1 < colLength && arr [row_ClickedCube, col_ClickedCube] == arr [row_ClickedCube, col_ClickedCube + 1])
		{
			str =row_ClickedCube+"_"+(col_ClickedCube +1);
			
			list_ToDestroy.Add(str);
			
			col_ClickedCube =col_ClickedCube + 1;
		}
		
		last_eastRight_col_matched =col_ClickedCube ;
		
		col_ClickedCube =col_original ;
		
	}		//	End 	RightEast_NeighbourCheck
#endregion 
	
	#region LeftWest_NeighbourCheck
	/// <summary>
	/// Mirror of the east walk, heading towards column 0; stores the leftmost matched column.
	/// </summary>
	void LeftWest_NeighbourCheck()
	{
		while ( col_ClickedCube - 1 >= 0 && arr [row_ClickedCube, col_ClickedCube] == arr [row_ClickedCube, col_ClickedCube - 1])
		{
			str =row_ClickedCube+"_"+(col_ClickedCube -1);
			
			list_ToDestroy.Add(str);
			
			col_ClickedCube =col_ClickedCube -1;
		}
		
		last_westLeft_col_matched =col_ClickedCube ;
		
		col_ClickedCube =col_original ;
		
	} 		//	End LeftWest_NeighbourCheck
#endregion
	
	#region DownSouth_NeighbourCheck
	/// <summary>
	/// Walks down towards the last row. The resulting last_southDown_row_matched is also the cell
	/// that SwapWait animates.
	/// </summary>
	void DownSouth_NeighbourCheck()
	{
		while ( row_ClickedCube + 1 < rowLength && arr [row_ClickedCube, col_ClickedCube] == arr [row_ClickedCube + 1, col_ClickedCube])
		{
			str =(row_ClickedCube +1) + "_" +col_ClickedCube;
			
			list_ToDestroy.Add(str);
			
			row_ClickedCube =row_ClickedCube + 1;
			
		}
		
		last_southDown_row_matched =row_ClickedCube ;
		
		row_ClickedCube =row_original ;
		
	}		//	End		DownSouth_NeighbourCheck
#endregion
	
	#region  UpNorth_NeighbourCheck
	/// <summary>
	/// Walks up towards row 0. A result of 0 tells ReplaceArray_ToDeleted_Cell that the vertical
	/// run touches the top row.
	/// </summary>
	void UpNorth_NeighbourCheck()
	{
		while (row_ClickedCube - 1 >= 0 && arr [row_ClickedCube, col_ClickedCube] == arr [row_ClickedCube - 1, col_ClickedCube])
		{
			str =(row_ClickedCube -1) + "_" +col_ClickedCube;
			
			list_ToDestroy.Add(str);
			
			row_ClickedCube =row_ClickedCube - 1;
			
		}
		
		last_northUP_row_matched =row_ClickedCube ;
		
		row_ClickedCube =row_original ;
		
	}			//	End		// 	UpNorth_NeighbourCheck
#endregion
	
	#region ReplaceArray_ToDeleted_Cell
	/// <summary>
	/// Chooses the refill for the vertical run. If the run stops below row 0, the cells above drop
	/// into the gap; otherwise the whole run is refilled at random. The horizontal arms are then
	/// refilled column by column, but only when the tapped row is not 0, because on row 0
	/// WholeColumn_ArrayReplace has already refilled them.
	/// </summary>
	void ReplaceArray_ToDeleted_Cell()
	{
		if(last_northUP_row_matched != 0){

			
			UpDown_NorthSouth_ArrayReplace();
		}else{
			
			WholeColumn_ArrayReplace();
			
		}

		if(row_ClickedCube != 0)
		{
	
			// An arm exists only when its extent differs from the tapped column.
			if(last_eastRight_col_matched != col_ClickedCube){
	
				RightEast_ArrayReplace();
			}
			if(last_westLeft_col_matched != col_ClickedCube){
	
				LeftWest_ArrayReplace();
			}
		}

	
	}
#endregion

	#region  UpDown_NorthSouth_ArrayReplace
	/// <summary>
	/// Drops the cells above a vertical run down by the run's length, then refills the top with
	/// random colours. Example, run on rows 3 to 5: rows 2, 1 and 0 move to 5, 4 and 3, with
	/// BackAnimation redrawing each and stepping both extents up. That leaves north at 0 and south
	/// at 2, and the second loop randomizes rows 2, 1 and 0. The number of new cells equals the run
	/// length.
	/// </summary>
	void UpDown_NorthSouth_ArrayReplace()
	{
		while (last_northUP_row_matched > 0)
		{
			arr [ last_southDown_row_matched, col_ClickedCube] = arr [last_northUP_row_matched - 1, col_ClickedCube];
			print ("last_southDown_row_matched is  "+last_southDown_row_matched+" col_ClickedCube "+col_ClickedCube  );
			BackAnimation();
					
		}
				
		// South now points at the highest row not yet filled, and every row from there to row 0
		// gets a new colour. Afterwards south is -1 and north is 0.
		while (last_southDown_row_matched >= 0)
		{
			int_Random = Random .Range (1,5);
					
			arr [ last_southDown_row_matched, col_ClickedCube]=int_Random;
					
			if(arr[last_southDown_row_matched,col_ClickedCube ]==1)
			{
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName ="boubble_green" ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().width =50 ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().height =50 ;
						
				Button [last_southDown_row_matched,col_ClickedCube].gameObject .tag ="Green"  ;
			}
			else if(arr[last_southDown_row_matched,col_ClickedCube ]==2)
			{
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName ="boubble_red" ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().width =50 ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().height =50 ;
						
				Button [last_southDown_row_matched,col_ClickedCube].gameObject .tag ="Red"  ;
			}
			else if(arr[last_southDown_row_matched,col_ClickedCube ]==3)
			{
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName ="boubble_blue" ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().width =50 ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().height =50 ;
						
				Button [last_southDown_row_matched,col_ClickedCube].gameObject .tag ="Blue"  ;
			}
			else if(arr[last_southDown_row_matched,col_ClickedCube ]==4)
			{
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName ="boubble_yellow" ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().width =50 ;
				GameObject.Find (last_southDown_row_matched.ToString ("")+"_"+col_ClickedCube.ToString ("")).GetComponent<UISprite>().height =50 ;
						
				Button [last_southDown_row_matched,col_ClickedCube].gameObject .tag ="Yellow"  ;
			}
					
			last_southDown_row_matched =last_southDown_row_matched - 1 ;
					
		}

		
	}	//	End		//  UpDown_NorthSouth_ArrayReplace
#endregion
	
	#region RightEast_ArrayReplace
	/// <summary>
	/// For each column of the right arm, from the rightmost inward, moves the cells above the
	/// tapped row down by one and gives row 0 a new random colour. Example with a tap on row 2: row
	/// 1 moves to row 2, row 0 moves to row 1, and row 0 is randomized. temp ends at 1, so the for
	/// loop fills only row 0. row_ClickedCube is the cursor and is restored after each column.
	/// </summary>
	void RightEast_ArrayReplace()
	{
		int temp = 0;
		while (last_eastRight_col_matched > col_ClickedCube)
		{
			while (row_ClickedCube > 0)
			{
				arr [row_ClickedCube, last_eastRight_col_matched] = arr [row_ClickedCube - 1, last_eastRight_col_matched];
						
				if (arr [row_ClickedCube, last_eastRight_col_matched] == 1)
				{
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Green";
				}
						
				else if (arr [row_ClickedCube, last_eastRight_col_matched] == 2)
				{
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Red";
				}
						
				else if (arr [row_ClickedCube, last_eastRight_col_matched] == 3)
				{
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Blue";
				}
						
				else if (arr [row_ClickedCube, last_eastRight_col_matched] == 4)
				{
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_eastRight_col_matched].gameObject.tag = "Yellow";
				}


						
				temp = row_ClickedCube;
						
				row_ClickedCube = row_ClickedCube - 1;
			}
					
			for (; temp > 0; temp--)
			{
				int_Random = Random .Range (1,5);
						
				arr [temp - 1, last_eastRight_col_matched] = int_Random;
						
				if (arr [temp - 1, last_eastRight_col_matched] == 1)
				{
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width =50 ;
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height =50 ;
							
					Button [temp - 1, last_eastRight_col_matched].gameObject.tag = "Green";
				}
						
				else if (arr [temp - 1, last_eastRight_col_matched] == 2)
				{

					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width =50 ;
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height =50 ;
							
					Button [temp - 1, last_eastRight_col_matched].gameObject.tag = "Red";
				}
						
				else if (arr [temp - 1, last_eastRight_col_matched] == 3)
				{
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width =50 ;
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height =50 ;
							
					Button [temp - 1, last_eastRight_col_matched].gameObject.tag = "Blue";
				}
						
				else if (arr [temp - 1, last_eastRight_col_matched] == 4)
				{
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find (( temp - 1).ToString ("")  + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width =50 ;
					GameObject.Find (( temp - 1).ToString ("")   + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height =50 ;
							
					Button [temp - 1, last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
			}		
			
			// The extent counts down to the tapped column, where the outer loop stops.
			last_eastRight_col_matched = last_eastRight_col_matched - 1;
			row_ClickedCube = row_original;
					
		}

		
	}	//	End		// 	RightEast_ArrayReplace
#endregion
	
	#region LeftWest_ArrayReplace
	/// <summary>
	/// Mirror of RightEast_ArrayReplace for the left arm; the extent counts up to the tapped
	/// column.
	/// </summary>
	void LeftWest_ArrayReplace()
	{
		int temp = 0;
		
		while (last_westLeft_col_matched < col_ClickedCube)
		{
			while (row_ClickedCube > 0)
			{
				arr [row_ClickedCube, last_westLeft_col_matched] = arr [row_ClickedCube - 1, last_westLeft_col_matched];
						
				if (arr [row_ClickedCube, last_westLeft_col_matched] == 1)
				{	

					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Green";
				}
						
				else if (arr [row_ClickedCube, last_westLeft_col_matched] == 2)
				{
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Red";
				}
						
				else if (arr [row_ClickedCube, last_westLeft_col_matched] == 3)
				{
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Blue";
				}
						
				else if (arr [row_ClickedCube, last_westLeft_col_matched] == 4)
				{
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (row_ClickedCube.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [row_ClickedCube, last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
						
				temp = row_ClickedCube;
						
				row_ClickedCube = row_ClickedCube - 1;
			}
					
			for (; temp > 0; temp--)
			{
				int_Random = Random .Range (1,5);
						
				arr [temp - 1, last_westLeft_col_matched] = int_Random;
						
						
				if (arr [temp - 1, last_westLeft_col_matched] == 1)
				{
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [temp - 1, last_westLeft_col_matched].gameObject.tag = "Green";
				}
						
				else if (arr [temp - 1, last_westLeft_col_matched] == 2)
				{
						GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [temp - 1, last_westLeft_col_matched].gameObject.tag = "Red";
				}
						
				else if (arr [temp - 1, last_westLeft_col_matched] == 3)
				{
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [temp - 1, last_westLeft_col_matched].gameObject.tag = "Blue";
				}
						
				else if (arr [temp - 1, last_westLeft_col_matched] == 4)
				{
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find ((temp - 1).ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [temp - 1, last_westLeft_col_matched].gameObject.tag = "Yellow";
				}
				
			}
				
					
			last_westLeft_col_matched = last_westLeft_col_matched + 1;
			row_ClickedCube = row_original;
					
		}
				
	}	//	End		// 	LeftWest_ArrayReplace
#endregion
	
	#region WholeColumn_ArrayReplace
	/// <summary>
	/// Used when the vertical run reaches row 0, so nothing lies above to fall. Every row of the
	/// run, north to south, gets a random colour. If the tapped cell is itself on row 0, the arm
	/// cells on that row are randomized too. The east and west extents are saved first and restored
	/// afterwards, because these loops consume them.
	/// </summary>
	void WholeColumn_ArrayReplace()
	{
		int temp_last_eastRight_col_matched = last_eastRight_col_matched;
		int temp_last_westLeft_col_matched = last_westLeft_col_matched;

		while (last_northUP_row_matched <= last_southDown_row_matched)
		{
			int_Random = Random .Range (1,5);
					
			arr [last_northUP_row_matched, col_ClickedCube] = int_Random;
					
			if (arr [last_northUP_row_matched, col_ClickedCube] == 1)
			{
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
						
				Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Green";
			}
					
			else if (arr [last_northUP_row_matched, col_ClickedCube] == 2)
			{
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
						
				Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Red";
			}
					
			else if (arr [last_northUP_row_matched, col_ClickedCube] == 3)
			{
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
						
				Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Blue";
			}
					
			else if (arr [last_northUP_row_matched, col_ClickedCube] == 4)
			{
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
				GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
						
				Button [last_northUP_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
			}

			
			last_northUP_row_matched = last_northUP_row_matched + 1;
					
		}
				
		// The fill loop leaves north one row past south. Resetting it to 0 makes it the row index
		// for the row-0 arm loops below.
		last_northUP_row_matched = 0;
				
		if (row_ClickedCube == 0)
		{
			while (last_eastRight_col_matched > col_ClickedCube)
			{
				int_Random = Random .Range (1,5);
						
				arr [last_northUP_row_matched, last_eastRight_col_matched] = int_Random;
						
				if (arr [last_northUP_row_matched, last_eastRight_col_matched] == 1)
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Green";
				}
						
				else if (arr [last_northUP_row_matched, last_eastRight_col_matched] == 2)
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Red";
				}
						
				else if (arr [last_northUP_row_matched, last_eastRight_col_matched] == 3)
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Blue";
				}
						
				else if (arr [last_northUP_row_matched, last_eastRight_col_matched] == 4)
					
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_eastRight_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [last_northUP_row_matched, last_eastRight_col_matched].gameObject.tag = "Yellow";
				}
						
						
				last_eastRight_col_matched = last_eastRight_col_matched - 1;
			}
					
			last_eastRight_col_matched =temp_last_eastRight_col_matched;
					
			while (last_westLeft_col_matched < col_ClickedCube)
			{
				int_Random = Random .Range (1,5);
				arr [last_northUP_row_matched, last_westLeft_col_matched] = int_Random;

				if (arr [last_northUP_row_matched, last_westLeft_col_matched] == 1)
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
					Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Green";
				}
				else if (arr [last_northUP_row_matched, last_westLeft_col_matched] == 2)
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Red";
				}
				else if (arr [last_northUP_row_matched, last_westLeft_col_matched] == 3)
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Blue";
				}
				else if (arr [last_northUP_row_matched, last_westLeft_col_matched] == 4)
				{
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().width = 50;
					GameObject.Find (last_northUP_row_matched.ToString ("") + "_" + last_westLeft_col_matched.ToString ("")).GetComponent<UISprite>().height = 50;
							
					Button [last_northUP_row_matched, last_westLeft_col_matched].gameObject.tag = "Yellow";
				}


						
				last_westLeft_col_matched = last_westLeft_col_matched + 1;
					
			}

			last_westLeft_col_matched = temp_last_westLeft_col_matched;
		}
	}		//	End		// 	WholeColumn_ArrayReplace
#endregion
	
	#region Back_From_GameScreen
	/// <summary>
	/// Leaves the board by loading the scene named test; all state held here goes with the scene.
	/// </summary>
	void Back_From_GameScreen()
	{
		Application .LoadLevel  ("test");
	}	//	End		// 	Back_From_GameScreen
#endregion
	
	#region .....LevelCompletionSprite......Methods
	/// <summary>
	/// Locks input so the board stops accepting taps behind the overlay.
	/// </summary>
	void LevelCompletePrompt()
	{
		_isInputLocked =true;
		NGUITools .SetActive (object_LevelCompletionSprite ,true);
	}	//	End		//	LevelCompletePrompt
	
	/// <summary>
	/// Reloads the score scene. Start there reads the board size from RegularContent again, so the
	/// same level is replayed.
	/// </summary>
	void Button_Replay_Score()
	{
		rowLength = RegularContent.row_NumberSelection;
		colLength = RegularContent.column_NumberSelection;
		
		Application .LoadLevel("cubegameScore");
	}	//	End		// 	Button_Replay_Score
	
	/// <summary>
	/// Advances the level and raises the target by 40; for example, a target of 120 becomes 160.
	/// When level_clicked reaches 11, the target resets to 40, a time target of 30 is set, and the
	/// time-mode scene loads instead of the score scene.
	/// </summary>
	void Button_Next_Score()
	{
		RegularContent .row_NumberSelection =rowLength;
		RegularContent.column_NumberSelection = colLength;
		
		RegularContent .level_clicked ++;
		RegularContent .targetScore_accordingTo_level +=40;
		
		if(RegularContent.level_clicked == 11)
		{
			RegularContent .targetScore_accordingTo_level =40;
			RegularContent.targetTime_accordingTo_Level = 30;
			
			Application .LoadLevel ("cubegameTime");
		}else{
			
			
			Application .LoadLevel  ("cubegameScore");
		}
	} 	//	End		// 	Button_Next_Score
#endregion
	
	#region ..............PausePromptScreen..............Methods
	
	void Button_Menu_Pause()
	{
		Application .LoadLevel("test");
	}
	
	/// <summary>
	/// Same effect as Escape in Update: lock input and show the pause prompt.
	/// </summary>
	void Button_Pause()
	{
		_isInputLocked = true;
		NGUITools .SetActive (object_PausePromptSprit ,true);
	}	//	End		//  Button_Pause
	
	/// <summary>
	/// Unlocks only if no tap is in progress; otherwise SwapWait releases the lock when its chain
	/// ends.
	/// </summary>
	void Button_Resume()
	{
		_isInputLocked = list_ToDestroy.Count > 0;
		NGUITools .SetActive (object_PausePromptSprit ,false);
	}	//	End		// 	Button_Resume
#endregion
	
	#region .................... LevelFailedSprite .....................  Methods
	
	void Button_Menu_failed()
	{
		Application .LoadLevel("test");
	}
#endregion
	
	#region ...................Score_Submit................  Methods
	
	/// <summary>
	/// Shows the submit panel, then calls SetStart on the SubmitScoreUI of the object named UI
	/// Root. The Find only succeeds if that object is active.
	/// </summary>
	void Button_Score_Submit()
	{
		NGUITools .SetActive (object_Panel_SubmitBoard ,true);
		
		GameObject.Find ("UI Root").transform.GetComponent<SubmitScoreUI>().SetStart();
		
	}	//	End		// 	Button_Score_Submit
#endregion
	
	#region None_Match_Condition
	/// <summary>
	/// Counts equal horizontal and vertical neighbour pairs over the whole board. Each pair is seen
	/// from both of its cells, so a board whose only match is (0,0) with (0,1) counts 2. The bound
	/// checks keep every index inside arr, and any exception is caught per cell and skipped.
	/// </summary>
	void None_Match_Condition()
	{
	isMatchCounter = 0;
		
		for (i = 0; i < rowLength; i++)
		{
			for (j = 0; j < colLength; j++)
			{
		
				try{
					if( j+1 < colLength)
					{
						if( arr[i,j] == arr[i,j+1])
						{
							_isMatched_Right = true ;
							isMatchCounter ++;
						}else
						{
							_isMatched_Right = false ;
						}
					}
				
					if( j-1 >= 0)
					{
						if(arr[i,j] == arr[i,j-1])
						{
							_isMatched_Left = true ;
							isMatchCounter ++;
						}
						else
						{
							_isMatched_Left = false ;
						}
				
					}
					if(i+1 < rowLength)
					{
						if(arr[i,j] == arr[i+1,j])
						{
							_isMatched_Down = true ;
							isMatchCounter ++;
						}
						else
						{
							_isMatched_Down = false;
						}
				
					}
					if(i-1 >= 0)
					{
						if(arr[i,j] == arr[i-1,j])
						{
							_isMatched_Up = true ;
							isMatchCounter ++;
						}
						else
						{
							_isMatched_Up = false ;
						}
					
					}
				}
				catch (System.Exception)
				{
		

				}
		
			}
		}
		
		// Only a count of 0 replaces the board; any remaining pair keeps it as it is.
		if( isMatchCounter == 0)
		{
			Regenerate_Array();
		}
		
		
	}
#endregion
	
	#region Regenerate_Array
	/// <summary>
	/// Redraws every cell with fresh random colours and matching tags. It does not check the new
	/// board, but None_Match_Condition runs again next frame and repeats this while no pair
	/// matches.
	/// </summary>
	void Regenerate_Array()
	{
		
		for (i = 0; i < rowLength; i++)
		{
			for (j = 0; j < colLength; j++)
			{
				int_Random = Random .Range (1,5);
				arr[i,j] = int_Random ;
				
				if( arr [i,j]==1)
				{
					GameObject.Find(i.ToString("")+"_"+j.ToString ("")).GetComponent<UISprite>().spriteName="boubble_green";	
					Button [i,j].gameObject .tag ="Green"  ;
				}
				if( arr [i,j]==2)
				{
					GameObject.Find(i.ToString("")+"_"+j.ToString ("")).GetComponent<UISprite>().spriteName="boubble_red";	
					Button [i,j].gameObject .tag ="Red"  ;
				}
				if( arr [i,j]==3)
				{
					GameObject.Find(i.ToString("")+"_"+j.ToString ("")).GetComponent<UISprite>().spriteName="boubble_blue";	
					Button [i,j].gameObject .tag ="Blue"  ;
				}
				if (arr [i, j] == 4)
				{
					GameObject.Find(i.ToString("") + "_" + j.ToString("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
					Button [i, j].gameObject.tag = "Yellow";
				}
				
			}
		}

	}	//	End		// 	Regenerate_Array
#endregion
	
	#region SwapWait
	/// <summary>
	/// Second animation: steps one cell through frames 1 to 4 of cube_Animation_Swap at 0.1-second
	/// intervals, restarting itself by name each step. The cell is the bottom of the vertical run,
	/// or the tapped cell when that run is empty. It reads last_southDown_row_matched before any
	/// refill has changed it.
	/// </summary>
	IEnumerator SwapWait()
	{
		yield return new WaitForSeconds (0.1f);	
		if (list_ToDestroy.Count >= 2 && COUNTER < cube_Animation_Swap.Length - 1)
		{
			COUNTER++;
			print (("last_southDown_row_matched "+last_southDown_row_matched+" col_ClickedCube"+col_ClickedCube));
			GameObject object_Break_Swap = GameObject.Find(last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString (""));
			UnityEngine .Debug .Log ("object_Break_Swap..." +object_Break_Swap);
			UnityEngine .Debug.Log ("last_southDown_row_matched..."+last_southDown_row_matched .ToString ("")+"_"+col_ClickedCube.ToString (""));
			object_Break_Swap.GetComponent<UISprite>().spriteName = cube_Animation_Swap[COUNTER];
			
			StartCoroutine ("SwapWait");
			
		} else
		{
			
			// Reset so the next tap's swap animation starts again from frame 1.
			COUNTER = 0;
			StopCoroutine ("SwapWait");
			// Released before the move is applied, so that LevelCompletePrompt can lock it again.
			_isInputLocked = false;
			itemClickedPartTwo();
		}
	}
#endregion
	
	#region BackAnimation
	/// <summary>
	/// One step of the drop in UpDown_NorthSouth_ArrayReplace. It redraws the cell at the south
	/// cursor from arr at 50×50 with its colour tag, then moves both cursors up a row. That
	/// decrement of last_northUP_row_matched is what ends the caller's while loop.
	/// </summary>
	void BackAnimation()
	{
		if (arr [last_southDown_row_matched, col_ClickedCube] == 1)
		{	
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_green";
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
				
			Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Green";
		}
			
		else if (arr [last_southDown_row_matched, col_ClickedCube] == 2)
		{
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_red";
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
				
			Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Red";
		}
			
		else if (arr [last_southDown_row_matched, col_ClickedCube] == 3)
		{
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_blue";
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
				
			Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Blue";
		}
			
		else if (arr [last_southDown_row_matched, col_ClickedCube] == 4)
		{
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().spriteName = "boubble_yellow";
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().width = 50;
			GameObject.Find (last_southDown_row_matched.ToString ("") + "_" + col_ClickedCube.ToString ("")).GetComponent<UISprite>().height = 50;
				
			Button [last_southDown_row_matched, col_ClickedCube].gameObject.tag = "Yellow";
		}


		last_northUP_row_matched = last_northUP_row_matched - 1;
		last_southDown_row_matched = last_southDown_row_matched - 1;

	}

	#endregion
}
