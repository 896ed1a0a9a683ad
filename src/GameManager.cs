/*
 * Runs the in-game scene from saved PlayerPrefs. Start shows the theme for the current level,
 * shows and pauses on the help popup for level 1 of the level mode, and resets the per-run
 * counters. It then either activates one level object with its apple target or sets up the
 * classic-mode distance UI. Awake publishes this instance and the help popup as statics before
 * Start runs. Update polls clicks each frame for pause, help dismissal and, in classic mode, the
 * next-distance button. Delayed steps are chained with Invoke by method name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject headApple;
	public GameObject[] lv;
	public GUITexture pauseGui;
	public GUITexture noOfArrow;
	GameObject apple;
	GUITexture NextLevel;
	GUIText Distance;
	GUIText DistanceAnim;
	/// <summary>
	/// Cleared in Start and set by LevelFail; while true, the pause button and the help-popup click
	/// are ignored.
	/// </summary>
	public static bool CheckLevelFail;
	Font newfont;
	public GUITexture helppop;
	public static GUITexture help;
	public static GameManager obj;
	/// <summary>
	/// Pose of headApple captured in Start, before anything moves it, so LoadDuplApple can spawn
	/// its copy at the starting spot.
	/// </summary>
	Vector3 intPos;
	Quaternion intRot;
	public int level;
	public GameObject theme1;
	public GameObject theme2;
	/// <summary>
	/// Apples needed to finish the level; CheckLevelComplete compares the saved AppleShooted count
	/// against it. Classic mode uses 1.
	/// </summary>
	int appleToShoot;
	public GameObject levelFail;
	public static bool levelFailed;
	public GameObject pauseObj;

	/// <summary>
	/// Starts at 10 and grows on each classic-mode completion, so the prompts read 15, then 20,
	/// then 25.
	/// </summary>
	private float disCount = 10f;					//Distance is incremented By 5 each Level
	/// <summary>
	/// Only its x is used, as the slide-in target for the NextLevel button.
	/// </summary>
	private Vector3 nextLevelposi = new Vector3(0.5f,0.1f,1f);

	//This stuffs for resizing icon for iphone,Ipad and Android//
	float buildTexPageWidth = 1280f;  
	float buildTexPageHeight = 800f;

	void Awake(){
		obj = this;
		help = helppop;
	}
	
	void Start () {

		if(gameConfigs.mee){
			gameConfigs.mee.runActions(gameConfigs.INGAME_page);
		}

		// An unset Level key reads as 0, so it gets theme1 along with levels 1 to 10.
		if(PlayerPrefs.GetInt("Level")<11)
		{
			theme1.SetActive(true);
			theme2.SetActive(false);
		}
		else
		{
			theme2.SetActive(true);
			theme1.SetActive(false);
		}

		// Position is in viewport units; the inset makes the popup 80% of the screen in each
		// direction.
		helppop.transform.position = new Vector3(0.12f,0.14f,1.1f);
		helppop.pixelInset = new Rect(0, 0, Screen.width*0.8f, Screen.height*0.8f);
		helppop.gameObject.SetActive(false);
		// GameController.gamePaused stays true until ButtonEvent sees a click on the popup, which
		// also starts the arrow hint. In every other case the popup is parked off-screen and the
		// arrow hint's GUITexture component is destroyed.
		if(MenuManager.classicMode == false && PlayerPrefs.GetInt("Level")==1){
			helppop.gameObject.SetActive(true);
			GameController.gamePaused = true;
		}
		else{
			helppop.gameObject.transform.position = new Vector3(1000, 1000, 1000);
			Destroy(noOfArrow);
		}

		CheckLevelFail = false;

		levelFailed = false;
		// Per-run counters start at zero; CheckLevelComplete reads AppleShooted against
		// appleToShoot.
		PlayerPrefs.SetInt("Score",0);
		PlayerPrefs.SetInt ("AppleShooted", 0);
		PlayerPrefs.SetInt ("AppleHit", 0);
		intRot = headApple.transform.rotation;
		intPos = headApple.transform.position;
		if(MenuManager.classicMode == false){
			DisableLevels();
			LoadLevel();
		}
		else{
			ClassicMode();
		}
	}

	/// <summary>
	/// Runs after the help popup is dismissed, and only on level 1. It sizes and places the arrow
	/// hint, then starts its bounce sequence.
	/// </summary>
	public void arrowAnim(){
		if(PlayerPrefs.GetInt("Level")==1){
			GuiTextureSizer(noOfArrow,236f,106f);
			noOfArrow.transform.position = new Vector3(0.15f, 0.87f, 1f);
			noOfArrow.gameObject.SetActive(true);
			StartCoroutine("TweenHelp");
		}
	}

	/// <summary>
	/// Each MoveTo has a 1.2 s delay of its own. The bounces run at 1.2–1.5 s, 2.4–2.7 s and
	/// 4.6–4.9 s after the start, and the hint is destroyed at 6.2 s.
	/// </summary>
	IEnumerator TweenHelp(){
		iTween.MoveTo(noOfArrow.gameObject,iTween.Hash("x",0.1,"time",0.3,"delay",1.2,"easetype","bounce"));
		yield return new WaitForSeconds(1.2f);
		iTween.MoveTo(noOfArrow.gameObject,iTween.Hash("x",0.15,"time",0.3,"delay",1.2,"easetype","bounce"));
		
		yield return new WaitForSeconds(2.2f);
		iTween.MoveTo(noOfArrow.gameObject,iTween.Hash("x",0.1,"time",0.3,"delay",1.2,"easetype","bounce"));
		yield return new WaitForSeconds(2.8f);
		Destroy(noOfArrow.gameObject);
	}
	
	
	/// <summary>
	/// Hides every level object so that LoadLevel can activate just one.
	/// </summary>
	void DisableLevels(){
		for(int i=0;i<lv.Length;i++){
			lv[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Requires scene objects named exactly "Nextlevel", "Distance" and "DistanceAnim". Font sizes
	/// scale with screen width; at 1280 px they are ceil(38.4)=39 and ceil(44.8)=45. DistanceAnim
	/// starts at x=1.5, off-screen to the right.
	/// </summary>
	void ClassicMode(){
		appleToShoot = 1;
		GameController.totalArrows = 10000;
		NextLevel = GameObject.Find("Nextlevel").guiTexture;
		GuiTextureSizer(NextLevel,340,77);
		Distance = GameObject.Find("Distance").guiText;
		Distance.fontSize = Mathf.CeilToInt(Screen.width * 0.03f);
		DistanceAnim = GameObject.Find("DistanceAnim").guiText;
		DistanceAnim.fontSize = Mathf.CeilToInt(Screen.width * 0.035f);
		DistanceAnim.transform.position = new Vector3(1.5f,.67f,1);
	}

	void ShowAdNew(){
	}

	/// <summary>
	/// Activates lv[Level-1] and sets its apple target; for example, level 4 activates lv[3] and
	/// needs 6 apples. A level outside 1 to 25 matches no case, so no level object is activated and
	/// appleToShoot keeps its default of 0.
	/// </summary>
	void LoadLevel(){
		switch(PlayerPrefs.GetInt("Level")){
		case 1:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 1;
			break;
		case 2:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 1;
			break;
		case 3:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 2;
			break;
		case 4:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 6;
			break;
		case 5:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 4;
			break;
		case 6:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 2;
			break;
		case 7:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 3;
			break;
		case 8:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 5;
			break;
		case 9:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 6;
			break;
			
		case 10:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 6;
			break;
		case 11:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 2;		
			break;
		case 12:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 1;		
			break;
		case 13:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 2;		
			break;
		case 14:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 1;		
			break;
			
		case 15:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 1;		
			break;
			
		case 16:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 3;
			break;			
		case 17:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 2;		
			break;
		case 18:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 3;		
			break;
		case 19:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 2;		
			break;
			
		case 20:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 6;
			break;	
		case 21:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 6;
			break;
		case 22:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 3;		
			break;
		case 23:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 3;		
			break;
		case 24:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 3;		
			break;
		case 25:
			lv[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
			appleToShoot = 4;		
			break;	
	}	
}
	
	void LoadApple(){
		headApple.SetActive(true);
		
	}
	
	/// <summary>
	/// Hides the head apple and spawns the "headAppleD" resource at the pose captured in Start.
	/// </summary>
	void LoadDuplApple(){
		
		headApple.SetActive(false);
		Instantiate(Resources.Load("headAppleD"),intPos,intRot);
	}
	
	/// <summary>
	/// The fail panel appears 2.5 s after this call, and the fail-page action runs 0.8 s after
	/// that.
	/// </summary>
	void LevelFailByTime(){
		print("Levelfail...alex");
		Invoke("LevelFail",2.5f);
	}
	
	/// <summary>
	/// apple is assigned only by CheckDistance, so this does nothing until a classic-mode round has
	/// spawned one.
	/// </summary>
	public void removeapple(){
		if(apple){
			apple.GetComponent<Rigidbody>().isKinematic = false;
			apple.gameObject.SetActive(false);
		}
	}
	
	void LevelFail(){
		print("apple.."+apple);
		levelFail.SetActive(true);
		CheckLevelFail = true;
		levelFailed = true;
		Invoke("LevelFailAd",0.8f);
	}

	void LevelFailAd(){
		print(" add in Level Fail");	
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page);
	}

	void SecondSoundLF(){
		AudioSource.PlayClipAtPoint(Resources.Load("LEVELFAIL2") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
	}
	/// <summary>
	/// Plays the "LEVELFAIL2" clip 0.35 s later at the position of the object tagged MainCamera.
	/// </summary>
	void SecondSoundLevelFail(){
		Invoke("SecondSoundLF",0.35f);
	}
	
	/// <summary>
	/// In level mode, the level completes once AppleShooted reaches the target; with a target of 6,
	/// a count of 5 does nothing and 6 completes. "Win" replaces "Comp" from level 25 on, and
	/// LevelComplete picks its layout from that value. In classic mode, the NextLevel button and
	/// the next-distance prompt slide in instead.
	/// </summary>
	void CheckLevelComplete(){
		if(MenuManager.classicMode == false){
			int AppleShooted =  PlayerPrefs.GetInt("AppleShooted");
			Debug.Log("AppleShooted" + PlayerPrefs.GetInt("AppleShooted"));
			if(AppleShooted >= appleToShoot){
				PlayerPrefs.SetString("Win","Comp");
				if(PlayerPrefs.GetInt("Level") >=25)
				{
					PlayerPrefs.SetString("Win","Win");
				}
				Invoke("LevelComplet",2.5f);
			}
			
		}
		else{
			iTween.MoveTo(NextLevel.gameObject,iTween.Hash("x",nextLevelposi.x,"time",1));
			
			
			disCount =disCount + 5f;
			DistanceAnim.text ="Next Distance:" + disCount +"F";
			
			iTween.MoveTo(DistanceAnim.gameObject,iTween.Hash("x",0.5d,"time",1));
		}

	}
	
	/// <summary>
	/// Starts the next classic round. It slides both prompts off, moves Player 10 units further
	/// along local x, and spawns a fresh head apple under lv[0]. After updating the distance label
	/// and resetting the camera, it snaps the prompt back to x=1.5 one second later.
	/// </summary>
	void CheckDistance() {
		
		iTween.MoveTo(NextLevel.gameObject,iTween.Hash("x",1,"time",1));
		iTween.MoveTo(DistanceAnim.gameObject,iTween.Hash("x",-1,"time",0.5f));
		GameObject player = GameObject.Find("Player");
		player.transform.localPosition = new Vector3(player.transform.localPosition.x - 10,player.transform.localPosition.y,player.transform.localPosition.z);
		apple = Instantiate(Resources.Load("headApple")) as GameObject;
		apple.transform.parent = lv[0].transform;
		apple.transform.localPosition = new Vector3(0.75f,7.3f,-0.37f);
		Distance.text = "Distance:" +disCount+ "F";
		checkcamposi();
		Invoke("anim",1.0f);
		
	}
	void anim() {
		DistanceAnim.transform.position = new Vector3(1.5f,0.67f,1);
	}

	void checkcamposi() {
		GameController.obj.resetCamera();
		print ("GOT >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
	}


	void LevelComplet(){
		Application.LoadLevel("LevelComplete");
	}
	
	void Update () {
		ButtonEvent();

	}

	/// <summary>
	/// Does nothing while gamePaused is set, such as when the help popup is up. A timeScale of 0
	/// also holds every pending Invoke and WaitForSeconds.
	/// </summary>
	void ShowPausePopUp(){

		if (!GameController.gamePaused)
		{
			pauseObj.SetActive(true);
			Time.timeScale = 0;
		}

	}

	void ButtonEvent ()
	{
		if (Input.GetMouseButtonDown (0)) {
			if (pauseGui.GetScreenRect().Contains (Input.mousePosition) && !CheckLevelFail) {
				ShowPausePopUp();
			}
		}

		// Any click inside the help popup dismisses it, lifts the pause that Start set for it and
		// restores normal time.
		if (helppop.GetScreenRect().Contains (Input.mousePosition) && !CheckLevelFail && Input.GetMouseButtonDown (0) && helppop.gameObject.activeInHierarchy) {
			Debug.Log ("Hitting");
			helppop.gameObject.SetActive (false);
			arrowAnim();
			GameController.gamePaused = false;
			Time.timeScale = 1;
		}

		// NextLevel is found only in ClassicMode, hence the null check.
		if(MenuManager.classicMode == true){
			if(NextLevel) {
				if(NextLevel.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
					CheckDistance();
				}
			}
		}
	}

	void ShowCamera(){
	}

	/// <summary>
	/// Scales from the 1280×800 reference; 236×106 on a 1920×1200 screen gives a 354×159 px inset.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth,float textureHeight){
		guitextureName.pixelInset = new Rect (0, 0, Screen.width *(textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	}
}
