/*
 * Win screen logic: on start it adds MenuPage.lvlscore to the total saved in PlayerPrefs, mirrors
 * that total into MenuPage, steps the shared current level forward, raises the saved unlock count
 * when needed, shows both scores and plays the entry tweens.
 */
using UnityEngine;

public class Gamewin : MonoBehaviour {
	public GameObject Title;
	public GameObject share_Btn;
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public TextMesh lvlScoreTxt;
	public TextMesh totalScoreTxt;

	public GUIText Mater;
	// Use this for initialization
	void Start () {
		Mater.fontSize = 15;
		PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + MenuPage.lvlscore);
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);
		MenuPage.currentLevel++;
		lvlScoreTxt.text = MenuPage.lvlscore.ToString ();
		totalScoreTxt.text = MenuPage.totalscore.ToString ();
		// Because currentLevel was just incremented, winning level 3 with 3 unlocked stores 4,
		// opening the next level; replaying an older level leaves the saved count as it is.
		if (MenuPage.currentLevel > PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs)) {
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
		}
				anim ();
	}
	void anim()
	{
		iTween.FadeFrom(Title,iTween.Hash("alpha",0,"time",0.5,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveFrom(homebtn,iTween.Hash("z",15,"time",0.8,"delay",0.4,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveFrom(share_Btn,iTween.Hash("z",15,"time",0.8,"delay",0.4,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveFrom(moregamesbtn,iTween.Hash("z",15,"time",0.8,"delay",0.4,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
	}
}
