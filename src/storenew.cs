/*
 * Runs the store screen and its in-app billing through the GoogleIAB plugin. Start animates the
 * board and buttons in, hides already-owned items via checkLocks, initialises billing, subscribes
 * the result handlers and queries inventory to restore earlier purchases. Clicking buy1 or buy2
 * starts a purchase. A success, or an inventory result listing a bought product, writes the unlock
 * to PlayerPrefs and hides that button. The no-ads flag and the unlocked level count in
 * PlayerPrefs are the state checkLocks reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class storenew : MonoBehaviour {
	private GUITexture settingsdummy;
	private GUITexture storeboard;
	private GUITexture storetitle;
	private GUITexture home;
	private GUITexture buy1;
	private GUITexture buy2;
	private GUITexture noadsboard;
	private bool onTimeclick;
	private bool onTimeclick2;
	private bool mgamesclicked;
	
	
	// Use this for initialization
	void Start () {
		settingsdummy = GUIUtils.FindAndFit("settingsdummy");
		// Stretches the dummy background over the whole screen in pixels.
		settingsdummy.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		storeboard = GUIUtils.FindAndFit("storeboard");
		storetitle = GUIUtils.FindAndFit("storetitle");
		noadsboard = GUIUtils.FindAndFit("noadsboard");
		buy1 = GUIUtils.FindAndFit("buy1");
		buy2 = GUIUtils.FindAndFit("buy2");
		home = GUIUtils.FindAndFit("home");
		
		iTween.MoveTo(home.gameObject,iTween.Hash("x",0.92,"time",0.2,"delay",0.7));
		iTween.MoveTo(storeboard.gameObject,iTween.Hash("y",0.08,"time",0.2,"delay",0.3));
		iTween.MoveTo(storetitle.gameObject,iTween.Hash("y",0.65,"time",0.2,"delay",0.1));
		iTween.MoveTo(noadsboard.gameObject,iTween.Hash("y",0.28,"time",0.2,"delay",0.2));
		iTween.MoveTo(buy1.gameObject,iTween.Hash("x",0.50,"time",0.2,"delay",0.5));
		iTween.MoveTo(buy2.gameObject,iTween.Hash("x",0.78,"time",0.2,"delay",0.6));
		 
	 	// Runs before billing answers, so buttons for items already recorded in PlayerPrefs hide
	 	// at once.
	 	checkLocks();
		
		
         var key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init( key );
        // listen for purchases and consumptions
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		onTimeclick = false;
		onTimeclick2 = false;
		// Asks about all three product ids; the answer arrives later through
		// queryInventorySucceededEvent or queryInventoryFailedEvent.
		var skus = new string[]{"com.daldalor.appleshooter3d.noads","com.daldalor.appleshooter3d.unlockalllevels","com.daldalor.appleshooter3d.unlockalllevelsandlevels"};
		GoogleIAB.queryInventory( skus );
		
	}
	
	/// <summary>
	/// Two product ids are acted on: no-ads stores the string true and hides buy1, and
	/// unlock-all-levels stores 10 as the unlocked level count and hides buy2.
	/// </summary>
	private void purchaseSucceededEvent( GooglePurchase purchase )
        {
			 onTimeclick = false;
			 
			 if(purchase.productId == "com.daldalor.appleshooter3d.noads") //(check if purchased product is equal to a given id)
			{
				PlayerPrefs.SetString(gameEnum.NoAds,"true");
				
				buy1.gameObject.SetActive(false);
			}
			
			if(purchase.productId == "com.daldalor.appleshooter3d.unlockalllevels")
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,10);
				buy2.gameObject.SetActive(false);
			}
			checkLocks();
				
        }
	
	/// <summary>
	/// Hides buy1 when the no-ads flag equals true and buy2 when at least 10 levels are unlocked;
	/// unset keys leave both visible.
	/// </summary>
	private void checkLocks()
	{
		if(PlayerPrefs.GetString(gameEnum.NoAds)=="true")
		{
					buy1.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10)
		{
				
				buy2.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// A failed purchase clears both click flags and re-queries inventory, so an item already owned
	/// still gets hidden.
	/// </summary>
	private void purchaseFailedEvent( string error, int rr )
    {
			onTimeclick = false;
			onTimeclick2 = false;
			
			var skus = new string[]{"com.daldalor.appleshooter3d.noads","com.daldalor.appleshooter3d.unlockalllevels","com.daldalor.appleshooter3d.unlockalllevelsandlevels"};
		GoogleIAB.queryInventory( skus );
    }
		
	
	
	
	// This event is raised when the query inventory request fails.
    private void queryInventoryFailedEvent( string error )
    {
    }


    // This event is raised if the QueryInventory is successful. It contains the sku and purchase data.
    private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
    {
        Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
        Prime31.Utils.logObject( purchases );
        Prime31.Utils.logObject( skus );
		// Each owned purchase is handled like a fresh success, so earlier purchases are reapplied
		// on every store visit; other product ids are ignored.
		foreach(GooglePurchase getPurchase in purchases)
		{
			if(getPurchase.productId == "com.daldalor.appleshooter3d.noads") //(check if purchased product is equal to a given id)
			{
				PlayerPrefs.SetString(gameEnum.NoAds,"true");
				
					buy1.gameObject.SetActive(false);
			}
			
			if(getPurchase.productId == "com.daldalor.appleshooter3d.unlockalllevels")
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,10);
				buy2.gameObject.SetActive(false);
			}
			
		}
		checkLocks();
    }
	
	// Update is called once per frame
	void Update () {
		ButtonEvent();
		
	}
	
	void ButtonEvent(){
		// Each button is checked on its own on the press frame; a click on buy1 or buy2 opens the
		// purchase flow and sets onTimeclick or onTimeclick2.
		if(home.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			Application.LoadLevel("menunew");}
		if(buy1.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			GoogleIAB.purchaseProduct("com.daldalor.appleshooter3d.noads", "payload that gets stored and returned");
				onTimeclick = true;}
			
		if(buy2.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
			GoogleIAB.purchaseProduct("com.daldalor.appleshooter3d.unlockalllevels", "payload that gets stored and returned");
				onTimeclick2 = true;}
			
			
			
			
	}
}
