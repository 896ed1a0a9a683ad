using UnityEngine;

public class MenuManager : MonoBehaviour {
	public static bool classicMode;
	private GUITexture play;
	private GUITexture classic;
	private GUITexture settings;
	private GUITexture store;
	// Use this for initialization
	void Start () {
		play = GUIUtils.FindAndFit("play");
		classic = GUIUtils.FindAndFit("classic");
		settings = GUIUtils.FindAndFit("settings");
		store = GUIUtils.FindAndFit("store");
	}
	
	// Update is called once per frame
	void Update () {

		ButtonEvent();
	}
	
	void ButtonEvent(){
		// Story mode opens the highest unlocked level. LevelsUnlocked starts at 1 so that
		// LevelComplete.UnLockLevel counts on from level 1.
		if(play.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			classicMode = false;
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)==0)
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,1);
			int level = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
			if(level >25)
				level =25;
			PlayerPrefs.SetInt("Level",level);
			Application.LoadLevel("InGame");}
		if(classic.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			classicMode = true;
			Application.LoadLevel("classicmode");}
		if(settings.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			Application.LoadLevel("settingsnew");}
		if(store.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			Application.LoadLevel("storenew");}
	}
}
