/*
 * Level-fail screen: Start plays entry tweens, adds the level score to the saved total and syncs
 * MenuPage.totalscore, raises the saved unlock count if the current level exceeds it, and
 * schedules an ad after one second; Update scrolls three cloud textures. Unlike the win screens it
 * does not advance MenuPage.currentLevel, so the retry button reloads the same level.
 */
using UnityEngine;
public class Levelfail : MonoBehaviour {
	public GameObject Title;
	public GameObject homebtn;
	public GameObject moregamesbtn;
    public GameObject retrybtn;
    public GameObject cloudes1;
    public GameObject cloudes2;
    public GameObject cloudes3;
    private float movementSpeed = 0.06f;
    // Use this for initialization
    void Start () {
		anim ();
        PlayerPrefs.SetInt(GameEnums.Totalscore, PlayerPrefs.GetInt(GameEnums.Totalscore) + MenuPage.lvlscore);
        MenuPage.totalscore = PlayerPrefs.GetInt(GameEnums.Totalscore);
        // With currentLevel unchanged here, the count rises only when the failed level itself is
        // beyond the saved value.
        if (MenuPage.currentLevel > PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs))
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
        }
        Invoke("DisplayAd", 1f);
    }
    void DisplayAd()
    {
        GameConfigs.Instance.ShowAd();
    }
    void anim()
	{
		iTween.FadeFrom(Title,iTween.Hash("alpha",0,"time",1,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveFrom(homebtn,iTween.Hash("x",-10,"time",0.8,"delay",0.6,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));

		// The home, retry and more-games buttons slide in with delays of 0.6, 0.8 and 1 second.
		iTween.MoveFrom(retrybtn,iTween.Hash("x",10,"time",0.8,"delay",0.8,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));

		iTween.MoveFrom(moregamesbtn,iTween.Hash("x",10,"time",0.8,"delay",1,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
	}

    void Update()
    {
        cloudes1.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes2.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes3.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
    }
}
