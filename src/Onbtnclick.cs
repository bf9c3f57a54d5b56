/*
 * Shared click handler for menu buttons: a mouse press on the object's collider stores the
 * object's name and plays a punch-scale, and when that tween completes btnfun switches on the
 * stored name to load a scene, call into the active screen's static instance, or start a purchase.
 * A press does nothing unless the object's name matches a case exactly.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
public class Onbtnclick : MonoBehaviour {

	/// <summary>
	/// Carries the clicked object's name from OnMouseDown to the delayed btnfun callback.
	/// </summary>
	private string btn = string.Empty;
	private static Dictionary<string,int> bl;
    // Use this for initialization
    void Start()
    {
    }
	
    void OnMouseDown()
    {
		 btn = gameObject.name;

        // btnfun runs only when the 0.5 second punch ends, so every scene change waits for the
        // press animation.
        iTween.PunchScale(gameObject, iTween.Hash("x", -0.1, "y", -0.1, "time", 0.5, "islocal", true
            , "oncomplete", "btnfun", "OnCompleteTarget", gameObject));
    }
    void btnfun()
    {
        switch (btn)
        {
    case "sharebtn":
    selectedBikeData.obj.unlockshare ();
        break;
    case "homebtn":
    Application.LoadLevel("Menu");
        break;
    case "storebtn":
                Application.LoadLevel("Store");
                break;
    case "playbtn":
    
                    // Sets goPlane, flies the plane off and waits 0.5 seconds, the length of the
                    // plane's fly-off tween, before leaving the scene.
                    Menu.goPlane = true;
                    Menu.Instance.GoTit();
                    Invoke("ForPlayBtn",0.5f);
                   
                   
                    break;
    case "settingsbtn":
    Application.LoadLevel("Settings");
        break;
    case "moregamesbtn":
    GameConfigs.Instance.ShowMoreGames();
                Debug.Log("More ");
        break;
    case "retrybtn":
                // Builds the current level's scene name, for example currentLevel 3 gives
                // "level3", then goes through the Loading scene; the level's coins and score are
                // zeroed for the new attempt.
                Loading.levelName = "level"+MenuPage.currentLevel;

    Application.LoadLevel("Loading");
                MenuPage.lvlcoins = 0;
                MenuPage.lvlscore = 0;
        break;
    case "nextbtn":
    // These cases use static obj fields set in each screen's Start, so they work only while that
    // screen is loaded.
    Levelcomplete.obj.gonextlevel();
        break;
    case "arrowleft":

    selectlevel.obj.leftMove();
                break;
    case "arrowright":
    selectlevel.obj.rightMove();
                break;

    case "arrowlefttsel":
    selectedBikeData.obj.leftMove();
        break;
    case "arrowrighttsel":
    selectedBikeData.obj.rightMove();
        break;
               
                        // Store Operations

    case "noadsbtn":
                Debug.Log("in No ads");
                GoogleIAB.purchaseProduct("YOUR_NOADS_PRODUCT_ID");
                break;
    case "unlockplanesbtn":
                Debug.Log("in unlock planes");
                GoogleIAB.purchaseProduct("YOUR_UNLOCKPLANES_PRODUCT_ID");
                break;
    case "unlockall2":
                 Debug.Log("in unlock planes and levels");
                GoogleIAB.purchaseProduct("YOUR_UNLOCKPLANESANDLEVELS_PRODUCT_ID");
                break;
    case "Restore":
    Debug.Log("in Restore");
                break;

        }
    }
	void ForPlayBtn()
	{
		Application.LoadLevel("Selectlevel");
	}
}
