/*
 * Store screen: Start publishes this instance through obj and plays entry tweens, and Update
 * scrolls three cloud textures. unlockAllPlanes and unlockAllPlanesNLevels write unlock counts
 * straight to PlayerPrefs; TotalUnlockedLevs is the same key the win and fail screens raise after
 * play.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
    public GameObject homebtn;
    public GameObject moregamesbtn;
    public GameObject noads;
    public GameObject unlockall;
    public GameObject unlockall2;
    public GameObject Noads_Btn;
    public GameObject UnlockPlane_Btn;
    public GameObject UnlockPlaneLevels_Btn;
    public GameObject Tittle;
    /// <summary>
    /// Static handle assigned in Start so code outside the scene can call the unlock methods; it is
    /// set only once the Store scene has started.
    /// </summary>
    public static Store obj;
    public GameObject cloudes1;
    public GameObject cloudes2;
    public GameObject cloudes3;
    public GameObject Star1;
    public GameObject Star2;
    private float movementSpeed = 0.06f;
    // Use this for initialization
    void Start()
    {
        obj = this;
        anim();
    }
    void anim()
    {
        iTween.FadeFrom(Tittle, iTween.Hash("alpha", 0, "time", 0.75, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));

        iTween.MoveFrom(homebtn, iTween.Hash("x", 10, "time", 0.8, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));

        iTween.MoveFrom(moregamesbtn, iTween.Hash("x", -10, "time", 0.8, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));


        // Panels fade in at 0.3, 0.5 and 0.7 seconds and their buttons spring to 0.9 scale at 0.5,
        // 0.7 and 1 second, so each button starts after its panel.
        iTween.FadeFrom(noads.gameObject, iTween.Hash("alpha", 0, "time", 1f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
        iTween.FadeFrom(unlockall.gameObject, iTween.Hash("alpha", 0, "time", 1f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
        iTween.FadeFrom(unlockall2.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleTo(Noads_Btn.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(UnlockPlane_Btn.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0.7f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(UnlockPlaneLevels_Btn.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
    }

    // Update is called once per frame
    void Update()
    {
        cloudes1.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes2.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes3.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
    }
    public void unlockAllPlanes()
    {
        // Sets the count outright rather than adding to it, so calling this again stores the same
        // 5.
        PlayerPrefs.SetInt(GameEnums.Totalflights,5);
    }
    public void unlockAllPlanesNLevels()
    {
        // Overwrites the saved unlock count with 11 whatever its current value is.
        PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 11);
        PlayerPrefs.SetInt(GameEnums.Totalflights, 5);
        print("from storee");
    }
}
