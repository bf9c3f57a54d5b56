/*
 * Runs the level board. Start hides padlocks that the saved TotalUnlockedLevs count has passed,
 * plays the intro tweens and shows the right arrow after 1.2 seconds. Each click raycasts into the
 * scene. A hit on levelN is accepted when the count is at least N (level1 always), sets
 * MenuPage.currentLevel and goes on to truck selection. rightMove and leftMove slide the Bikes
 * board between its two pages and swap which arrow is shown.
 */
using UnityEngine;

public class selectlevel : MonoBehaviour {
	public GameObject Bikes;
	public GameObject lvls;
	public GameObject homebtn;
	public GameObject storebtn;
	public GameObject moregamesbtn;
	public GameObject board;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	public GameObject lock10;
	public static selectlevel obj;
	public GameObject Title;
	public GameObject L_Arrow,R_Arrow;
	/// <summary>
	/// Current page, 0 or 1 since totalPages is 2.
	/// </summary>
	int clickCount=0;
	public static string selectedLevelName;
	public string selectedCar;
	public Color selectedOverColor;
	/// <summary>
	/// Page width along x, so page 1 sits at x -15.
	/// </summary>
	int increase=15;
	RaycastHit hit=new RaycastHit();
	Ray ray=new Ray();
	float[] num=new float[5];
	int totalPages=2;
	// Use this for initialization
	void Start ()
	{
		L_Arrow.gameObject.SetActive(false);
		R_Arrow.gameObject.SetActive(false);
		obj=this;
		checklocks();
		anim();
		// Invoke finds the method by its name string, so renaming ActiveBtn stops the right arrow
		// from appearing without any compile error.
		Invoke("ActiveBtn",1.2f);
		GameConfigs.Instance.showOurAd ();
	}
	void ActiveBtn()
	{
		R_Arrow.gameObject.SetActive(true);	
	}
	void anim()
	{
		iTween.FadeFrom(Title,iTween.Hash("alpha",0,"time",1,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveFrom(homebtn,iTween.Hash("x",-10,"time",.8f,"delay",0.6f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom(moregamesbtn,iTween.Hash("x",10,"time",.8f,"delay",0.8f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom(board,iTween.Hash("x",10,"time",.8f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom(storebtn,iTween.Hash("x",10,"time",.8f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(homebtn,iTween.Hash("x",0,"y",0,"time",.8f,"delay",0.6f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(moregamesbtn,iTween.Hash("x",0,"y",0,"time",.8f,"delay",0.8f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(board,iTween.Hash("x",0,"y",0,"time",.8f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		
		
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			MovementControl(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Stores the chosen level and goes to truck selection first through the Loading scene.
	/// selectedBikeData later loads selectedLevelName.
	/// </summary>
	void loadGame (string levelName) {
		selectedLevelName = levelName;
		Loading.levelName = "TruckSelection";
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// The position argument is not read, and the ray is rebuilt from Input.mousePosition. This
	/// raycast has no distance limit, unlike the 20-unit ray in truck selection.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			// Level 1 has no gate, while levelN below requires TotalUnlockedLevs of at least N. A
			// count of 3 therefore opens levels 1 to 3 and ignores clicks on levels 4 to 10.
			if(hit.transform.name=="level1")
			{
				MenuPage.currentLevel=1;
				loadGame ("LEVEL1");
			}
			if(hit.transform.name=="level2" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=2)
			{
				MenuPage.currentLevel=2;
				loadGame ("LEVEL2");
			}
			if(hit.transform.name=="level3" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=3)
			{
				MenuPage.currentLevel=3;
				loadGame ("LEVEL3");
			}
			if(hit.transform.name=="level4" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=4)
			{
				MenuPage.currentLevel=4;
				loadGame ("LEVEL4");
			}
			if(hit.transform.name=="level5" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=5)
			{
				MenuPage.currentLevel=5;
				loadGame ("LEVEL5");
			}
			if(hit.transform.name=="level6" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=6)
			{
				MenuPage.currentLevel=6;
				loadGame ("LEVEL6");
			}
			if(hit.transform.name=="level7" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=7)
			{
				MenuPage.currentLevel=7;
				loadGame ("LEVEL7");
			}
			if(hit.transform.name=="level8" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=8)
			{
				MenuPage.currentLevel=8;
				loadGame ("LEVEL8");
			}
			if(hit.transform.name=="level9" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=9)
			{
				MenuPage.currentLevel=9;
				loadGame ("LEVEL9");
			}
			if(hit.transform.name=="level10" && PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=10)
			{
				MenuPage.currentLevel=10;
				loadGame ("LEVEL10");
			}
		}
	}
	
	/// <summary>
	/// Hides the padlocks for levels 2 to 10 that the saved count has reached. A count of 0 or 1
	/// leaves them all showing.
	/// </summary>
	void checklocks()
	{
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=2)
		{
			lock2.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=3)
		{
			lock3.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=4)
		{
			lock4.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=5)
		{
			lock5.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=6)
		{
			lock6.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=7)
		{
			lock7.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=8)
		{
			lock8.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=9)
		{
			lock9.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=10)
		{
			lock10.gameObject.SetActive(false);
		}
		
	}
	/// <summary>
	/// The arrows are swapped before the bounds check, so a click on the last page still hides the
	/// right arrow even though nothing moves.
	/// </summary>
	public void rightMove(){
		L_Arrow.gameObject.SetActive(true);
		R_Arrow.gameObject.SetActive(false);
		// The two pages of the board sit at x = 0 and x = -15.
		if(clickCount<(totalPages-1)){
			clickCount++;
			// From x 0 the page index is forced to 1, so the target is -15 * 1 = -15.
			if(Bikes.transform.position.x==0f){
				clickCount=1;
			}
			if(Bikes.transform.position.x !=-300.0f){
				iTween.MoveTo(Bikes,iTween.Hash("x",(increase*-clickCount),"time",0.2f,"easetype",iTween.EaseType.easeInOutBounce));
			}
		}
	}
	
	/// <summary>
	/// Returns to page 0: clickCount drops from 1 to 0 and the board tweens to x 0 * 15 = 0. The
	/// else branch is reached only when there are more than two pages.
	/// </summary>
	public void leftMove(){
		L_Arrow.gameObject.SetActive(false);
		R_Arrow.gameObject.SetActive(true);
		if(clickCount > 0){
			if(Bikes.transform.position.x !=0.0f){
				clickCount--;
				if(clickCount<1){
					iTween.MoveTo(Bikes,iTween.Hash("x",(clickCount*increase),"time",0.2f,"easetype",iTween.EaseType.easeInOutBounce));
				}else{
					iTween.MoveTo(Bikes,iTween.Hash("x",(Bikes.transform.position.x+increase),"time",0.2f,"easetype",iTween.EaseType.easeInOutBounce));
				}
			}
		}
	} 
}
