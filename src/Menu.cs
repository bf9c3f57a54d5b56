/*
 * Main menu: Start stores this instance in the static Instance, plays intro tweens that fade and
 * move the plane and titles into place, and schedules an ad after one second, while Update scrolls
 * one cloud texture. When the play button sets goPlane and calls GoTit, the plane flies off up and
 * to the left before Onbtnclick changes scene. rb and fb call each other through iTween oncomplete
 * callbacks to bob the plane between two heights.
 */
using UnityEngine;
using Prime31;

public class Menu : MonoBehaviour
{
    public GameObject Aeroplane;
    public GameObject title1;
    public GameObject title2;
    public GameObject playbtn;
    public GameObject moregamesbtn;
    public GameObject storebtn;
    public GameObject cloudes1;
    /// <summary>
    /// Assigned in Start; Onbtnclick's play case calls GoTit through it.
    /// </summary>
    public static Menu Instance = null;
    /// <summary>
    /// GoTit moves the plane only while this is true; the play button sets it just before calling
    /// GoTit.
    /// </summary>
    public static bool goPlane = false;

    private float movementSpeed = 0.02f;
    /// <summary>
    /// Reference resolution for GuiTextureSizer: sizes are scaled by the ratio of the actual screen
    /// to 1280 by 800.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        anim();
        Invoke("MenuAd", 1f);
    }
    void MenuAd()
    {
        GameConfigs.Instance.ShowAd();
    }
    void anim()
    {
        iTween.FadeFrom(Aeroplane, iTween.Hash("alpha", 0, "time", 0.5, "delay", 1, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.FadeFrom(title1, iTween.Hash("alpha", 0, "time", 0.5, "delay", 1, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.FadeFrom(title2, iTween.Hash("alpha", 0, "time", 0.5, "delay", 2, "islocal", true, "easetype", iTween.EaseType.linear));
        // MoveTo targets local coordinates, and it starts at the same 1 second delay as the
        // plane's fade, so the plane slides in while it fades in.
        iTween.MoveTo(Aeroplane, iTween.Hash("x", 0, "y", -0.02f, "time", 0.75, "delay", 1, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(title1, iTween.Hash("x", 0, "y", -1.08, "time", 0.75, "delay", 1, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(title2, iTween.Hash("x", 0, "y", -1.99f, "time", 0.5, "delay", 1, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(playbtn, iTween.Hash("x", 0.95, "y", 0.95, "time", 0.8, "delay", 1.2, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveFrom(moregamesbtn, iTween.Hash("x", 10, "y", -2.7, "time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
        // title1 also grows from zero scale starting at 0.6 seconds, before its fade and move
        // begin at 1 second.
        iTween.ScaleFrom(title1, iTween.Hash("x", 0, "y", 0, "time", 0.8, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleFrom(storebtn, iTween.Hash("x", 0, "y", 0, "time", 0.8, "delay", 1.4, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleFrom(moregamesbtn, iTween.Hash("x", 0, "y", 0, "time", 0.8, "delay", 1.6, "islocal", true, "easetype", iTween.EaseType.spring));
    }

    /// <summary>
    /// Each move ends by calling fb on this object and fb calls rb back, so once either runs the
    /// plane keeps swinging between local y -1 and -1.4, 0.8 seconds per leg.
    /// </summary>
    void rb()
    {
        print("klklklkl");
        iTween.MoveTo(Aeroplane, iTween.Hash("y", -1, "time", 0.8, "delay", 0.01, "islocal", true, "oncomplete", "fb", "OnCompleteTarget", gameObject));
    }
    void fb()
    {
        print("jjjj");
        iTween.MoveTo(Aeroplane, iTween.Hash("y", -1.4, "time", 0.8, "delay", 0.01, "islocal", true, "oncomplete", "rb", "OnCompleteTarget", gameObject));
    }

    // Update is called once per frame
    void Update()
    {
        cloudes1.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
    }

    public void GoTit()
    {
        if (goPlane)
        {
            // Moves to local x -10, y 1 over 0.5 seconds with no delay.
            iTween.MoveTo(Aeroplane, iTween.Hash("x", -10, "y", 1, "time", 0.5, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
        }
    }
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Example: a 256 by 128 texture on a 1920 by 1200 screen gets a 384 by 192 inset at the
        // origin, the same share of the screen it had at 1280 by 800.
        guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
