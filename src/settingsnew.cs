/*
 * Drives the settings screen. Start looks up its GUITexture elements through GUIUtils.FindAndFit
 * and slides four of them to fixed horizontal positions with iTween. Update polls for a click on
 * home to return to the menunew scene.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour {
	private GUITexture settingsdummy;
	private GUITexture settingstitle;
	private GUITexture igm;
	private GUITexture home;
	private GUITexture soundoff;
	// Use this for initialization
	void Start () {
		settingsdummy = GUIUtils.FindAndFit("settingsdummy");
		settingstitle = GUIUtils.FindAndFit("settingstitle");
		igm = GUIUtils.FindAndFit("igm");
		home = GUIUtils.FindAndFit("home");
		soundoff = GUIUtils.FindAndFit("soundoff");
		
		// x values are viewport fractions, 0 at the left edge and 1 at the right; delays of 0 and
		// 0.1 s bring the elements in one after another.
		iTween.MoveTo(igm.gameObject,iTween.Hash("x",0.47,"time",0.2,"delay",0));
		iTween.MoveTo(settingstitle.gameObject,iTween.Hash("x",0.42,"time",0.2,"delay",0.1));
		iTween.MoveTo(home.gameObject,iTween.Hash("x",0.6,"time",0.1,"delay",0.1));
		iTween.MoveTo(soundoff.gameObject,iTween.Hash("x",0.69,"time",0.1,"delay",0.1));
				
	}
	
	// Update is called once per frame
	void Update () {

		ButtonEvent();
	}
	
	void ButtonEvent(){
		// GetMouseButtonDown is true only on the press frame, so holding the button loads once;
		// the rect and the mouse position are both in screen pixels.
		if(home.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			Application.LoadLevel("menunew");}
	}
}
