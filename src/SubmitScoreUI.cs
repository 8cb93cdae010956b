/*
 * Runs an NGUI score-submission panel. Awake restores a saved player name and score from
 * PlayerPrefs, finds its widgets by scene object name and picks a random character icon. The
 * public SetStart loads the latest level score and derives a star rating from it. The player can
 * then edit the name, pick an icon and press submit, which saves the values, hides the editing
 * controls and posts a form from a coroutine before showing a result message with an OK button.
 * Close and OK hand control to a UI Root component chosen by level range.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SubmitScoreUI : MonoBehaviour {
	private WWWForm score_Postdata;
	private WWW W_submit_score;
	/// <summary>
	/// "Enter Name" is the placeholder meaning no name has been chosen. Awake, submitButtonClick
	/// and SetStart compare NameId against this literal, so all of them must change together.
	/// </summary>
	private string DeviceUniqueID, ApplicationID = "1035", StarId = "5", IconId = "1", ScoreId = "0", NameId = "Enter Name";
	private GameObject Character, ScoreText, NameSprite, NameText, EditButton, DefaultNameText;
	private GameObject NoticeBoardText;
	private GameObject SubmitButton;
	private bool Response;
	private GameObject IconList;
	private GameObject Panel_Score;
	private GameObject OkName;

	void Awake () {
		// On the first run the defaults are written to PlayerPrefs. On later runs the stored
		// values replace them.
		if(!PlayerPrefs.HasKey("NameId")){
			PlayerPrefs.SetString("NameId", NameId);
		} else{
			NameId = PlayerPrefs.GetString("NameId");
		} 
		if(!PlayerPrefs.HasKey("ScoreId")){
			PlayerPrefs.SetString("ScoreId", ScoreId);
		} else{
			ScoreId = PlayerPrefs.GetString("ScoreId");
		} 
        DeviceUniqueID = SystemInfo.deviceUniqueIdentifier;
		NameSprite = GameObject.Find("NameSprite");
		NameText = GameObject.Find("NameText");
		NoticeBoardText = GameObject.Find ("NoticeBoardText");
		EditButton = GameObject.Find("EditName");
		Character=GameObject.Find("Character");
		// Range with int arguments excludes the upper bound, so the icon is 1 to 10; for example,
		// 7 gives sprite "character_7".
		IconId = UnityEngine.Random.Range(1,11).ToString();
		Character.GetComponent<UISprite>().spriteName="character_"+IconId;
		ScoreText=GameObject.Find("ScoreText");
		ScoreText.GetComponent<UILabel> ().text = ScoreId;
		SubmitButton = GameObject.Find("SubmitButton");
		NGUITools.SetActive (NoticeBoardText, false);
		DefaultNameText = GameObject.Find("DefaultNameText");
		DefaultNameText.GetComponent<UILabel>().text=NameId;
		NameText.GetComponent<UILabel>().text=NameId;
		IconList=GameObject.Find("Icon List");
		Panel_Score=GameObject.Find("Panel - SubmitBoard");
		OkName = GameObject.Find ("OkName");
		NGUITools.SetActive (OkName, false);
		// With a saved name, the fixed label is shown and the name input is hidden. Otherwise the
		// input stays visible, and the label and edit button are hidden.
		if(NameId != "Enter Name"){
			DefaultNameText.GetComponent<UILabel> ().text = NameId;
			NGUITools.SetActive (NameSprite, false);
		} else{
			NGUITools.SetActive (DefaultNameText, false);
			NGUITools.SetActive (EditButton, false);
		}

	}
	
	void Update () {

	}

	/// <summary>
	/// Must run before submitscore, which reads score_Postdata. The coroutine is started by its
	/// string name.
	/// </summary>
	void score () {
		DateTime currentDate = DateTime.Now;
		score_Postdata = new WWWForm ();
		score_Postdata.AddField ("gameid", ApplicationID);
		score_Postdata.AddField ("name", NameId);
		score_Postdata.AddField ("score", ScoreId);
		score_Postdata.AddField ("iconid", IconId);
		score_Postdata.AddField ("star",StarId);
		score_Postdata.AddField("uid", DeviceUniqueID);
		score_Postdata.AddField ("date", currentDate.ToString());
		StartCoroutine ("submitscore");
	}

	IEnumerator submitscore () {
		W_submit_score = new WWW ("http://www.scoreboard.example/unity/games/savescore.aspx", score_Postdata.data);
		
		// Waits until the request completes. Success is judged by a null error, and every outcome
		// shows OkName so the panel can be dismissed.
		yield return W_submit_score;
		try{
			if (W_submit_score.error == null && W_submit_score.isDone) {
				Response = true;
				NGUITools.SetActive (NoticeBoardText, true);
				NoticeBoardText.GetComponent<UILabel> ().text = "Submit Score Successfully!!!";
				NGUITools.SetActive (OkName, true);
			} else {
				Response = true;
				NGUITools.SetActive (NoticeBoardText, true);
				NoticeBoardText.GetComponent<UILabel> ().text = "Please try after sometime...";
				NGUITools.SetActive (OkName, true);
			}
		}catch(Exception e){
			Response = true;
			NGUITools.SetActive (NoticeBoardText, true);
			NoticeBoardText.GetComponent<UILabel> ().text = "Please try after sometime...";
			NGUITools.SetActive (OkName, true);
			throw e;
		}
	}

	void character_id(GameObject go){
		string name = go.name;
		// For example, "icon_4" gives IconId "4", and "a_4_b" also gives "4". A name without an
		// underscore makes value[1] throw IndexOutOfRangeException.
		string[] value=name.Split(new string[] { "_" }, StringSplitOptions.None);
		IconId=value[1];
		Character.GetComponent<UISprite>().spriteName="character_"+IconId;
	}

	void editButtonClick() {
		NGUITools.SetActive(NameSprite, true);
		NGUITools.SetActive(DefaultNameText, false);
		NGUITools.SetActive(EditButton, false);
		NameText.GetComponent<UILabel>().text=NameId;
	}

	void submitButtonClick() {
		// The input text is read only while NameText is active, so a name shown only in the fixed
		// label is kept unchanged.
		if (NGUITools.GetActive (NameText)) {
			NameId = NameText.GetComponent<UILabel> ().text;
		}
		PlayerPrefs.SetString("NameId", NameId);
		PlayerPrefs.SetString("ScoreId", ScoreId);
		// Name and score are saved either way, but nothing is sent unless the score is not "0" and
		// a name has been chosen.
		if(ScoreId!="0" && NameId!="Enter Name") {
			NGUITools.SetActive(IconList, false);
			if (NGUITools.GetActive (NameSprite)) {
				NGUITools.SetActive (NameSprite, false);
			}
			NGUITools.SetActive(DefaultNameText, true);
			DefaultNameText.GetComponent<UILabel>().text=NameId;
			if (NGUITools.GetActive (EditButton)) {
				NGUITools.SetActive (EditButton, false);
			}
			if(NGUITools.GetActive(SubmitButton)){
				NGUITools.SetActive(SubmitButton, false);
			}
			NGUITools.SetActive(NoticeBoardText, true);
			NoticeBoardText.GetComponent<UILabel>().text="Submitting Score...";
			score ();
		}
	}

	void closeButtonClick() {
		// level_clicked selects the controller that closes the panel: below 11, 11–20, 21–35 or
		// 36–50. At 51 or above no branch matches and nothing is called.
		if (RegularContent.level_clicked < 11) {
			GameObject.Find ("UI Root").transform.GetComponent<test_Score> ().SetSubmitScore_Off ();
		}else if (RegularContent.level_clicked >= 11 && RegularContent.level_clicked < 21) {
			GameObject.Find ("UI Root").transform.GetComponent<test_Time> ().SetSubmitScore_Off ();
		} else if (RegularContent.level_clicked >= 21 && RegularContent.level_clicked < 36) {
			GameObject.Find ("UI Root").transform.GetComponent<test_Clicks> ().SetSubmitScore_Off ();
		} else if ( RegularContent.level_clicked >= 36 && RegularContent.level_clicked < 51) {
			GameObject.Find ("UI Root").transform.GetComponent<test1> ().SetSubmitScore_Off ();
		}
	}

	void okButtonClick () {
		// Uses the same level-to-controller mapping as closeButtonClick.
		if (RegularContent.level_clicked < 11) {
			GameObject.Find ("UI Root").transform.GetComponent<test_Score> ().SetSubmitScore_Off ();
		}else if (RegularContent.level_clicked >= 11 && RegularContent.level_clicked < 21) {
			GameObject.Find ("UI Root").transform.GetComponent<test_Time> ().SetSubmitScore_Off ();
		} else if (RegularContent.level_clicked >= 21 && RegularContent.level_clicked < 36) {
			GameObject.Find ("UI Root").transform.GetComponent<test_Clicks> ().SetSubmitScore_Off ();
		} else if ( RegularContent.level_clicked >= 36 && RegularContent.level_clicked < 51) {
			GameObject.Find ("UI Root").transform.GetComponent<test1> ().SetSubmitScore_Off ();
		}
	}

	public void SetStart(){
		NGUITools.SetActive(NoticeBoardText, false);
		NGUITools.SetActive (OkName, false);
		ScoreId = RegularContent.score_1_50.ToString ();
		// Stars rise in 120-point steps. For example, 250 falls in 241–360 and gives 3, anything
		// above 480 gives 5, and 0 or below gives 1.
		if (RegularContent.score_1_50 <= 120) {
			StarId = "1";
		} else if (RegularContent.score_1_50 > 120 && RegularContent.score_1_50 <= 240) {
			StarId = "2";
		} else if (RegularContent.score_1_50 > 240 && RegularContent.score_1_50 <= 360){
			StarId = "3";
		} else if (RegularContent.score_1_50 > 360 && RegularContent.score_1_50 <= 480) {
			StarId = "4";
		} else {
			StarId = "5";
		}
		ScoreText.GetComponent<UILabel>().text=ScoreId;
		// Repeats Awake's name-dependent layout so the panel reopens in the state that matches the
		// saved name.
		if(NameId != "Enter Name"){
			DefaultNameText.GetComponent<UILabel> ().text = NameId;
			NGUITools.SetActive (NameSprite, false);
		} else{
			NGUITools.SetActive (DefaultNameText, false);
			NGUITools.SetActive (EditButton, false);
		}
	}
}
