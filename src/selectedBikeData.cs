/*
 * Runs the truck picker. Awake hides padlocks according to saved progress. Update raycasts each
 * click against the truck objects and, if that truck's threshold is met, records it in
 * selectedbike and MenuPage.planenumber before loading the level chosen earlier. rightMove and
 * leftMove scroll the Bikes column in 15-unit steps and toggle the two arrows, sharing clickCount
 * as the index of the truck in view.
 */
using UnityEngine;

/// <summary>
/// Truck selection screen. Trucks 1 and 2 can always be picked; truck N from 3 up also needs a
/// saved flight count of at least N, or the level progress that hides its lock.
/// </summary>
public class selectedBikeData : MonoBehaviour {
	public GameObject Title;
	public GameObject Bikes;
	public static string selectedbike;
	public static bool cameFromLevelCompeter;
	public GameObject ShareButton;
	public GameObject sharetxt;
	public GameObject lockTex3;
	public GameObject lockTex4;
	public GameObject lockTex5;
	public GameObject l3;
	public GameObject l4;
	public GameObject l5;
	public GameObject lvls;
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject arr1,arr2;
	/// <summary>
	/// Index of the truck in view, from 0 to totalBikes - 1; the column's target y is -increase *
	/// clickCount.
	/// </summary>
	int clickCount=0;
	public static selectedBikeData obj;	
	int bikesUnlocked=0;
	int totalBikes=5;
	int increase=15;
	RaycastHit hit=new RaycastHit();
	Ray ray=new Ray();
	void Awake()
	{
		arr1.gameObject.SetActive(false);
		print(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) + "kkkkkkkkkk");
		obj=this;
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=2)
		{
			ShareButton.gameObject.SetActive(false);
			sharetxt.SetActive(false);
		}
		// This also hides the share UI unconditionally, whatever the branch above did.
		checkBikesLockStatus();
		anim();
	}
	void anim()
	{
		iTween.FadeFrom(Title,iTween.Hash("alpha",0,"time",0.5,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveFrom(homebtn,iTween.Hash("x",-10,"time",.8f,"delay",0.6f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom(moregamesbtn,iTween.Hash("x",10,"time",.8f,"delay",0.8f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(arr1,iTween.Hash("x",0,"y",0,"time",.8f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(arr2,iTween.Hash("x",0,"y",0,"time",.8f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
	}	 
	// Update is called once per frame
	void Update () {
		// The ray stops at 20 units. The unlock tests use the same thresholds as
		// checkBikesLockStatus, so 5 unlocked levels and 0 flights allow truck 3 but not truck 4.
		if (Input.GetMouseButtonDown(0)) {
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,20))
			{
				if(hit.transform.name=="flightupg1")
				{
					selectedbike="truck1";
					MenuPage.planenumber=1;
					goToOtherLevel();
				}
				if (hit.transform.name=="flightupg2")
				{
					selectedbike="truck2";
					MenuPage.planenumber=2;
					goToOtherLevel();
				}
				if(hit.transform.name=="flightupg3" && (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=4 || PlayerPrefs.GetInt(GameEnums.Totalflights)>=3))
				{
					selectedbike="truck3";
					MenuPage.planenumber=3;
					goToOtherLevel();
				}
				if(hit.transform.name=="flightupg4" && (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=6 || PlayerPrefs.GetInt(GameEnums.Totalflights)>=4))
				{
					selectedbike="truck4";
					MenuPage.planenumber=4;
					goToOtherLevel();
				}
				if(hit.transform.name=="flightupg5" && (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=8 || PlayerPrefs.GetInt(GameEnums.Totalflights)>=5))
				{
					selectedbike="truck5";
					MenuPage.planenumber=5;
					goToOtherLevel();
				}
			}
		}
	}
	/// <summary>
	/// Loads the level picked on the level screen through the Loading scene, so
	/// selectlevel.selectedLevelName must already be set.
	/// </summary>
	void goToOtherLevel () { 
		Loading.levelName = selectlevel.selectedLevelName;
		print(Loading.levelName + "::levelname");
		Application.LoadLevel ("Loading");
	}

	public void unlockshare()
	{
		print ("-----------------------------------------------");
		sharetxt.SetActive(false);
		ShareButton.gameObject.SetActive(false);
		// Writes 2 outright, so the stored count becomes 2 whatever it held before.
		PlayerPrefs.SetInt(GameEnums.Totalflights, 2);
	}
	/// <summary>
	/// Hides the share UI, then hides each padlock whose threshold is met: truck 3 at 4 levels or 3
	/// flights, truck 4 at 6 levels or 4 flights, and truck 5 at 8 levels or 5 flights.
	/// </summary>
	public void checkBikesLockStatus()
	{
		Debug.Log ("flights=" + PlayerPrefs.GetInt (GameEnums.Totalflights));
		sharetxt.SetActive (false);
		ShareButton.gameObject.SetActive (false);
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 4 || PlayerPrefs.GetInt(GameEnums.Totalflights)>=3) {
			lockTex3.SetActive (false);
			l3.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 6 || PlayerPrefs.GetInt(GameEnums.Totalflights)>=4) {
			lockTex4.SetActive (false);
			l4.SetActive (false);
			print ("from selected bike dataaa");
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 8 || PlayerPrefs.GetInt(GameEnums.Totalflights)>=5) {
			lockTex5.SetActive (false);
			l5.SetActive (false);
			// Saving 5 keeps trucks 3 to 5 open through the flight count on later checks. For
			// example, 8 levels and 0 flights hides all three padlocks and stores 5.
			PlayerPrefs.SetInt(GameEnums.Totalflights, 5);
		}
	}
	
	public void unlockShareBike()
	{
		PlayerPrefs.SetInt (GameEnums.Totalflights, 2);
		ShareButton.SetActive (false);
	}

	/// <summary>
	/// Steps the column down one truck, at most to clickCount 4. If the column rests at y 0,
	/// clickCount is forced to 1, so the first step always targets y -15; from clickCount 2 the
	/// target is -30.
	/// </summary>
	public void rightMove() {
		if (clickCount < (totalBikes - 1)) {
			clickCount++;
			if(Bikes.transform.position.y==0f)
			{
				clickCount=1;
			}
			if (Bikes.transform.position.y != -300.0f) {
				iTween.MoveTo(Bikes, iTween.Hash("y", (increase * -clickCount), "time", 0.5f));
			}
		}
		// At the last truck only arr1 stays visible; after the first step both arrows show.
		if(clickCount==4)
		{
			arr1.gameObject.SetActive(true);
			arr2.gameObject.SetActive(false);
		}
		else if(clickCount==1)
		{
			arr1.gameObject.SetActive(true);
			arr2.gameObject.SetActive(true);
		}
		
	}
	/// <summary>
	/// Steps the column back up by increase from its current y. When clickCount reaches 0 it snaps
	/// to y 0 and hides arr1 instead, and nothing moves if y is already 0.
	/// </summary>
	public void leftMove() {
		if (clickCount > 0) {
			if (Bikes.transform.position.y != 0.0f) {
				clickCount--;
				if (clickCount<1) {
					iTween.MoveTo(Bikes, iTween.Hash("y",0, "time", 0.5f));
					arr1.gameObject.SetActive(false);
				} else {
					iTween.MoveTo ( Bikes, iTween.Hash("y", (Bikes.transform.position.y + increase),"time", 0.5f));
					arr1.gameObject.SetActive(true);
				}
			}
		}

		// Leaving the last truck, from 4 to 3, brings arr2 back.
		if(clickCount==3)
		{
			arr1.gameObject.SetActive(true);
			arr2.gameObject.SetActive(true);
		}
	}
}
