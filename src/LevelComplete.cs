/*
 * Drives the result screen. Start sets a fixed score for the saved level, adds it to TotalScore
 * and sizes and places the buttons. TweenPage then slides in the win or the level-complete layout,
 * depending on the saved "Win" string. It also submits TotalScore to the leaderboard, schedules
 * the ad page and the achievement check, and raises the unlock counter. OnGUI draws both scores
 * each frame, and Update polls button clicks unless the more-games view is showing.
 */
using System;
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public GUITexture playGui;
	public GUITexture achGui;
	public GUITexture lidGui;
	public GUITexture moreGui;
	public GUITexture sharGui;
	public GUITexture homeGui2;
	public GUITexture boardGui;
	public GUITexture titlComGui;
	public GUITexture titlWinGui;
	public GUITexture runrun3d2Gui;
	bool hideGui;
	public GUISkin gskin;

	GUITexture currentClickBtn;										//to set color for button while click
	/// <summary>
	/// Start positions sit at x=1, on the right edge, so the tweens in TweenPage slide the buttons
	/// in from there.
	/// </summary>
	Vector3 playGuiPos = new Vector3(1f,0.03f,3f);
	Vector3 achGuiPos = new Vector3 (1f,0.83f,3);
	Vector3 lidGuiPos = new Vector3 (1f,0.83f,3);
	Vector3 moreGuiPos = new Vector3 (1f,0.03f,3);
	Vector3 shareGUiPos = new Vector3 (1f,0.03f,3);
	Vector3 homeGuiPos = new Vector3 (1f,0.83f,3);
	Vector3 titlePos = new Vector3 (1,0.7f,2);
	Vector3 boardGuiPos = new Vector3 (0.485f,0.24f,1);
	Color defaultColor = new Color(0.5f,0.5f,0.5f,0.5f);
	/// <summary>
	/// Applied to a button when it is pressed.
	/// </summary>
	Color clickColor = new Color (0.15f,0.15f,0.15f,0.416f);
	//This stuffs for resizing icon for iphone,Ipad and Android//
	float buildTexPageWidth = 1366f;  
	/// <summary>
	/// The reference size here is 1366×768, not the in-game 1280×800. A 90×90 button on a 1920×1080
	/// screen becomes about 126.5×126.6 px.
	/// </summary>
	float buildTexPageHeight = 768f;
	/// <summary>
	/// Overwrites Score from a fixed table for levels 1 to 10; for example, level 6 gives 4000.
	/// Every other level, 11 to 25 included, gets 1000.
	/// </summary>
	void LoadScore(){

		switch(PlayerPrefs.GetInt("Level")){

			case 1:
				PlayerPrefs.SetInt("Score",1000);
				break;
			
			case 2:

				PlayerPrefs.SetInt("Score",2000);
				break;
			
			case 3:

				PlayerPrefs.SetInt("Score",2000);
				break;
			
			case 4:
				
				PlayerPrefs.SetInt("Score",3000);
				break;
			
			case 5:
				
				PlayerPrefs.SetInt("Score",3000);
				break;
			
			case 6:

				PlayerPrefs.SetInt("Score",4000);
				break;
			
			case 7:
				
 				PlayerPrefs.SetInt("Score",4000);
				break;
			
			case 8:
				
 				PlayerPrefs.SetInt("Score",4000);
				break;
			
			case 9:
				
				PlayerPrefs.SetInt("Score",5000);
				break;
				
			case 10:
				
				PlayerPrefs.SetInt("Score",6000);
				break;

			default:
				PlayerPrefs.SetInt("Score",1000);
				break;
		}
	}

	// Use this for initialization
	void Start () {

		
		LoadScore();
		// Label size is a fortieth of screen width, e.g. 32 at 1280 px.
		ControlFontSize(gskin);

		GuiTextureSizer(titlComGui,376,100);
		GuiTextureSizer(titlWinGui,376,100);
		GuiTextureSizer(playGui,150,150);
		GuiTextureSizer(homeGui2,90,90);
		GuiTextureSizer(runrun3d2Gui,349.5f,171);
		GuiTextureSizer(achGui,90,90);
		GuiTextureSizer(lidGui,90,90);
		GuiTextureSizer(moreGui,90,90);
		GuiTextureSizer(sharGui,90,90);
		GuiTextureSizer(boardGui,661,471);
		
		achGui.transform.position = achGuiPos;
		lidGui.transform.position = lidGuiPos;
		moreGui.transform.position = moreGuiPos;
		sharGui.transform.position = shareGUiPos;

		boardGui.transform.position = boardGuiPos;
		
		titlComGui.transform.position = titlePos;
		titlWinGui.transform.position = titlePos;
		// Runs on each load of this scene, so reaching the screen again adds the level score
		// again.
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Score"));
		TweenPage ();
		
	}
	
	/// <summary>
	/// "Win" brings in the win title and only the home button. Any other value brings in the
	/// complete title plus the play button.
	/// </summary>
	void TweenPage ()
	{
		if(PlayerPrefs.GetString("Win") == "Win"){
			Debug.Log("Win Page");
			iTween.MoveTo(titlWinGui.gameObject,iTween.Hash("x",0.43f,"y",0.68,"time",0.2,"delay",.1,"easetype","easeInBack"));
			iTween.MoveTo(homeGui2.gameObject,iTween.Hash("x",.015f,"time",0.1,"delay",.32,"easetype","spring"));
		}
		else{
			Debug.Log("LevelComplete");
			iTween.MoveTo(titlComGui.gameObject,iTween.Hash("x",0.43,"time",0.2,"delay",0.1,"easetype","easeInBack"));
			iTween.MoveTo(playGui.gameObject,iTween.Hash("x",0.65,"time",0.1,"delay",.4,"easetype","spring"));
			iTween.MoveTo(homeGui2.gameObject,iTween.Hash("x",.015,"time",0.1,"delay",.32,"easetype","spring"));
		}
		iTween.MoveTo(runrun3d2Gui.gameObject,iTween.Hash("y",.28,"time",0.1,"delay",.4,"easetype","spring"));
		
		iTween.FadeTo(boardGui.gameObject,iTween.Hash("alpha",1,"time",.1,"delay",.2,"easetype","spring"));
		iTween.MoveTo(achGui.gameObject,iTween.Hash("x",0.83d,"time",0.1d,"delay",0.33d,"easetype","spring"));
		iTween.MoveTo(lidGui.gameObject,iTween.Hash("x",0.92d,"time",0.1,"delay",.33,"easetype","spring"));
		iTween.MoveTo(moreGui.gameObject,iTween.Hash("x",0.83d,"time",0.1,"delay",.36,"easetype","spring"));
		iTween.MoveTo(sharGui.gameObject,iTween.Hash("x",0.92,"time",0.1,"delay",0.36,"easetype","spring"));
		
		// The submitted value is the running TotalScore, not the level score. It already includes
		// this level, because Start adds the level's score before it calls TweenPage.
		PlayGameServices.submitScore(GSConfig.LB_1,PlayerPrefs.GetInt("TotalScore"));
		
		// The ad page runs at 0.8 s and the achievement check at 1 s.
		Invoke("LevelComAd",0.8f);
		Invoke("acchivement",1);	

		UnLockLevel ();
	}

	/// <summary>
	/// Raises the counter only when the finished level is at or past it, outside classic mode. With
	/// LevelsUnlocked at 3, finishing level 3 sets it to 4, while replaying level 2 leaves it
	/// alone.
	/// </summary>
	void UnLockLevel ()
	{
		if(PlayerPrefs.GetInt("Level") >= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) && !MenuManager.classicMode){
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);
		}
	}

	void LevelComAd(){
		print(" add in Level complete");
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);
	}
	
	void acchivement() {
		GSConfig.checkAchievments();
	}
	

	
	// Update is called once per frame
	void Update () {
		// Clicks are ignored while WebViewTest.ismoreGamesShowing is set.
		if (!WebViewTest.ismoreGamesShowing) {
			ButtonEvent();
		}
	}
	
	/// <summary>
	/// Label rectangles are fractions of screen size, so the layout scales with resolution.
	/// </summary>
	void OnGUI(){
		if(!hideGui){
			GUI.skin = gskin;
			
			GUI.Label(new Rect(Screen.width * .54f , Screen.height * .34f,Screen.width * .3f,Screen.height * .16f),"SCORE");
			GUI.Label(new Rect(Screen.width * .53f , Screen.height * .42f,Screen.width * .3f,Screen.height * .16f),"TOTAL SCORE");
			GUI.Label(new Rect(Screen.width * .74f , Screen.height * .34f,Screen.width * .3f,Screen.height * .16f),": " + PlayerPrefs.GetInt("Score"));
			GUI.Label(new Rect(Screen.width * .73f , Screen.height * .42f,Screen.width * .3f,Screen.height * .16f),": " + PlayerPrefs.GetInt("TotalScore"));
			
		}
	}

	void ControlFontSize (GUISkin skin) {
		skin.label.fontSize = Screen.width/40 ;
	}

	void ButtonEvent ()
	{
		// Moves on to the next level, clamped so that level 24 or above gives 25 and the last
		// level replays. It loads "classicmode" or "InGame" depending on the mode flag.
		if(playGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown (0)){
			playGui.color = clickColor;
			currentClickBtn = playGui;
			int level = PlayerPrefs.GetInt("Level");
			if(level >=24){
				level =24;
			}
			PlayerPrefs.SetInt ("Level", level+1);
			if(MenuManager.classicMode == true)
				Application.LoadLevel("classicmode");
			else
				Application.LoadLevel("InGame");

		}
		
		
		if(homeGui2.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0)){
			homeGui2.color = clickColor;
			currentClickBtn = homeGui2;
			Application.LoadLevel("menunew");
		}

		// A player who is not signed in is only sent to authenticate; a later tap opens the
		// leaderboard.
		if(lidGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0)){
			Debug.Log ("At Leadboard");

			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
			} else {
				PlayGameServices.showLeaderboard (GSConfig.LB_1);
			}
		}
		

		
		if(achGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			AudioSource.PlayClipAtPoint(Resources.Load("Click") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
			Debug.Log ("At Ach");
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
			} else {
				PlayGameServices.showAchievements ();
			}
		}
		
		if(moreGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0)){
			Debug.Log ("More Game");
			gameConfigs.moreGames();
		}
		

		
		if(sharGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0)){
			Debug.Log ("More Game");
			GameConfigs2015.shareNew ();
		}
		
		
		// Opens a fixed store link.
		if(runrun3d2Gui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			Application.OpenURL("market://details?id=com.timuzsolutions.runrun3d2");
		}
		
	}

	/// <summary>
	/// Same scaling as GameManager, but against this file's 1366×768 reference.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth,float textureHeight){

		guitextureName.pixelInset = new Rect (0, 0, Screen.width *(textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	}
}
