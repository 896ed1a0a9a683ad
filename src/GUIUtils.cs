using UnityEngine;

public class GUIUtils {

	//This stuffs for resizing icon for iphone,Ipad and Android//
	static float buildTexPageWidth = 1280f;
	static float buildTexPageHeight = 800f;

	/// <summary>
	/// Finds the active object of that name and scales its GUITexture from the size authored on a
	/// 1280x800 page to the screen, as GameManager.GuiTextureSizer does.
	/// </summary>
	public static GUITexture FindAndFit(string name){
		GUITexture guitextureName = GameObject.Find(name).guiTexture;
		guitextureName.pixelInset = new Rect (0, 0, Screen.width *(guitextureName.pixelInset.width/buildTexPageWidth), Screen.height * (guitextureName.pixelInset.height/buildTexPageHeight));
		return guitextureName;
	}
}
