/*
 * Settings screen: Start runs the entry animation and Update scrolls three cloud textures by time.
 * The logo scales to 0.85, the title fades in, and the home, sound and more-games buttons slide in
 * from the left, from below and from the right while growing from zero scale.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public GameObject PromiseLogo;
	public GameObject Tittle;
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject soundbtn;
    public GameObject cloudes1;
    public GameObject cloudes2;
    public GameObject cloudes3;
    private float movementSpeed = 0.06f;

    // Use this for initialization
    void Start () {
		anim();
		
	}
	void anim()
	{
		iTween.FadeFrom(Tittle,iTween.Hash("alpha",0,"time",1.5,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(PromiseLogo,iTween.Hash("x",0.85,"y",0.85f,"time",0.5,"delay",0.1,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		// Each button gets a MoveFrom and a ScaleFrom with the same delay so its slide and growth
		// start together: home at 0.6, sound at 0.7 and more games at 0.8 seconds.
		iTween.MoveFrom(homebtn,iTween.Hash("x",-15,"time",0.8,"delay",0.6,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom(soundbtn,iTween.Hash("y",-5f,"time",0.8,"delay",0.7,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom(moregamesbtn,iTween.Hash("x",15,"time",0.8,"delay",0.8,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		
		iTween.ScaleFrom(homebtn,iTween.Hash("x",0,"y",0,"time",0.8,"delay",0.6,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(soundbtn,iTween.Hash("x",0,"y",0,"time",0.8,"delay",0.7,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(moregamesbtn,iTween.Hash("x",0,"y",0,"time",0.8,"delay",0.8,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
	}
	// Update is called once per frame
	void Update () {
        // At 0.06 per second each cloud texture moves one full width about every 16.7 seconds.
        cloudes1.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes2.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
        cloudes3.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * movementSpeed, 0);
    }
}
