/*
 * Level-complete screen: Start banks the level score into the saved total, advances
 * MenuPage.currentLevel and the unlock count, shows both scores, runs entry tweens and shows an ad
 * one second later, while Update scrolls three cloud textures. It publishes itself in the static
 * obj so the next button's handler can call gonextlevel, which goes through the Loading scene back
 * to the menu.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour
{
    public GameObject Title;
    public GameObject homebtn;
    public GameObject moregamesbtn;
    public GameObject nextbtn;
    public TextMesh lvlScoreTxt;
    public TextMesh totalScoreTxt;
    /// <summary>
    /// Assigned in Start; Onbtnclick's "nextbtn" case calls gonextlevel through it, so it refers to
    /// this screen only after the scene has started.
    /// </summary>
    public static Levelcomplete obj;
    public GameObject cloudes1;
    public GameObject cloudes2;
    public GameObject cloudes3;
    private float movementSpeed = 0.06f;
    // Use this for initialization
    void Start()
    {
        obj = this;
        PlayerPrefs.SetInt(GameEnums.Totalscore, PlayerPrefs.GetInt(GameEnums.Totalscore) + MenuPage.lvlscore);
        MenuPage.totalscore = PlayerPrefs.GetInt(GameEnums.Totalscore);
        MenuPage.currentLevel++;

        if (MenuPage.currentLevel > PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs))
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
        }
        lvlScoreTxt.text = MenuPage.lvlscore.ToString();
        totalScoreTxt.text = MenuPage.totalscore.ToString();
        anim();
        // Invoke looks DisplayAd up by its name string, so renaming the method without this string
        // stops the ad without any compile error.
        Invoke("DisplayAd", 1f);
    }
    void DisplayAd()
    {
        GameConfigs.Instance.ShowAd();
    }
    public void gonextlevel()
    {
        // The target scene name is stored on Loading before the Loading scene opens, the same
        // pattern the retry button uses with level scene names.
        Loading.levelName = "Menu";

        Application.LoadLevel("Loading");
        MenuPage.fromlvlpage = true;
        MenuPage.lvlcoins = 0f;

    }
    void anim()
    {
        iTween.FadeFrom(Title, iTween.Hash("alpha", 0, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveFrom(homebtn, iTween.Hash("x", -10, "time", 0.8, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));

        iTween.MoveFrom(moregamesbtn, iTween.Hash("x", 10, "time", 0.8, "delay", 0.4, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));

        iTween.MoveFrom(nextbtn, iTween.Hash("x", 10, "time", 0.8, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
    }

    void Update()
    {
        // The offset is Time.time times 0.06, so after 10 seconds each cloud texture has shifted
        // 0.6 of its width.
        cloudes1.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes2.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes3.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
    }
}
