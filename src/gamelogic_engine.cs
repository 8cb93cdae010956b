/*
 * A component that persists across scenes, sends an app id to an Android activity at start, copies
 * the saved Sound setting into its audio volume every frame, and draws a full-screen exit prompt
 * whenever the static is_show_prompt flag is set. The prompt's buttons ask the Android activity to
 * exit, open a store page, or hide the prompt and set is_active_menu for other code to read.
 */
using UnityEngine;

public class gamelogic_engine : MonoBehaviour
{
	public static GUISkin ads_skin;
	public static string AppID;
	
	
	public static bool isShare = false;
	public static bool is_menu = false;
	public static bool is_menu_close = false;
	public static int _CkechSound=1;
	
	public static bool is_active_menu  = false;
	public static bool is_show_prompt  = false;
	
	public Texture txt_bg,txt_back,txt_exit,_txt_rateus,txt_exit_text,txt_icon;
		

	void Awake ()
	{
		// Kept across scene loads, so the statics and the prompt survive the jump to "test".
		DontDestroyOnLoad (this);
		if (PlayerPrefs.HasKey ("FirstTimeEntry")) {
			Application.LoadLevel ("test");
				
		} 
		
	}


	void  Start ()
	{
		ads_skin = Resources.Load ("New GUISkin") as GUISkin;
		AppID = "YOUR_APP_ID";
		/** send app id **/
		using (AndroidJavaClass mAndroidJavaClass = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject> ("ctx"))
			{
				mAndroidJavaObject.Call("set_AppId",AppID);
			}
		}
		
		
		
	}


    void Update()
    {


        // With no saved Sound key, volume and _CkechSound are left alone, so _CkechSound keeps its
        // default of 1.
        if (PlayerPrefs.HasKey("Sound"))
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                _CkechSound =0;
                audio.volume = 0f;
            }
            else
            {
                audio.volume = 0.7f;
                _CkechSound =1;
            }
            
        }
        
    }
	
	
void OnGUI()
{
    	if (is_show_prompt == true) {
				prompt_cp();
	}
}



	void prompt_cp ()
	{	
		GUI.skin =ads_skin;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),txt_bg);

		// Rects scale from an 800x480 layout; on a 1600x960 screen this title starts at x=340 and
		// is 920 wide. These first two buttons' results are ignored, so they only show textures.
		GUI.Button (new Rect(Screen.width*170f/800,Screen.height*10f/480,Screen.width*460f/800,Screen.height*60f/480), txt_exit_text);
		GUI.Button (new Rect(Screen.width*20f/480,Screen.height*100f/800,Screen.width*450f/480,Screen.height*500f/800), txt_icon);
		/** exit **/
		if (GUI.Button (new Rect(Screen.width*9.5f/800,Screen.height*360f/480,Screen.width*247f/800,Screen.height*82f/480),txt_exit)) 
		{	
			using (AndroidJavaClass mAndroidJavaClass = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
			{
				using (AndroidJavaObject mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject> ("ctx"))
				{
					mAndroidJavaObject.Call ("exit_Activity");
				}
			}
		} 
		
		
		/** rate us**/
		if (GUI.Button (new Rect(Screen.width*(796.0f-510.0f-9.50f)/800,Screen.height*360f/480,Screen.width*247f/800,Screen.height*82f/480), _txt_rateus)) 
		{	
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
			
		} 
		/** Back **/
		if (GUI.Button (new Rect(Screen.width*(796.0f-243.0f-9.50f)/800,Screen.height*360f/480,Screen.width*247f/800,Screen.height*82f/480),txt_back)) 
		{
			// Clearing the flag stops OnGUI drawing the prompt from the next pass.
			is_show_prompt =false;
			is_active_menu = true;
		 } 
		// Resetting the skin keeps ads_skin off any GUI drawn afterwards.
		GUI.skin =null;
	}
	



}
