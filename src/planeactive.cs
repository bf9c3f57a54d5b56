/*
 * Shows one of five scene objects, named flight through flight5, as the current plane, and hides
 * the rest. Start looks each object up by name once and begins with only the first one active.
 * After that, every frame reads the static MenuPage.planenumber, activates only the matching
 * object and tags it Player. Values outside one to five change nothing.
 */
using UnityEngine;

public class planeactive : MonoBehaviour {

	/// <summary>
	/// These references are cached in Start so that Update does not search the scene by name every
	/// frame.
	/// </summary>
	GameObject planeactive1;
	GameObject planeactive2;
	GameObject planeactive3;
	GameObject planeactive4;
	GameObject planeactive5;
	/// <summary>
	/// Because this is static, it is shared across all instances; only the planenumber 2 branch
	/// assigns it.
	/// </summary>
	public static string planename;

	// Use this for initialization
	void Start () {
	
		// GameObject.Find returns only active objects, so each plane must be active when Start
		// runs, or SetActive below gets a null reference.
		planeactive1 = GameObject.Find("flight");
		planeactive2 = GameObject.Find("flight2");
		planeactive3 = GameObject.Find("flight3");
		planeactive4 = GameObject.Find("flight4");
		planeactive5 = GameObject.Find("flight5");

		planeactive1.SetActive (true);
		planeactive2.SetActive (false);
		planeactive3.SetActive (false);
		planeactive4.SetActive (false);
		planeactive5.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	

		// At most one of these independent checks can match a given planenumber.
		if(MenuPage.planenumber == 1)
		{
			planeactive1.SetActive (true);
			planeactive1.gameObject.tag = "Player";
			planeactive2.SetActive (false);
			planeactive3.SetActive (false);
			planeactive4.SetActive (false);
			planeactive5.SetActive (false);
		}
		if(MenuPage.planenumber == 2)
		{
			planeactive1.SetActive (false);
			planeactive2.SetActive (true);
			planeactive3.SetActive (false);
			planeactive4.SetActive (false);
			planeactive5.SetActive (false);
			planeactive2.gameObject.tag = "Player";
			// In this branch the other four objects are also retagged Finish, and the active
			// object's name is stored and printed.
			planeactive1.gameObject.tag = "Finish";
			planeactive3.gameObject.tag = "Finish";
			planeactive4.gameObject.tag = "Finish";
			planeactive5.gameObject.tag = "Finish";
			planename = planeactive2.transform.name;
			print(planename);
		}
		if(MenuPage.planenumber == 3)
		{
			planeactive1.SetActive (false);
			planeactive2.SetActive (false);
			planeactive3.SetActive (true);
			planeactive4.SetActive (false);
			planeactive5.SetActive (false);
			planeactive3.gameObject.tag = "Player";
		}
		if(MenuPage.planenumber == 4)
		{
			planeactive1.SetActive (false);
			planeactive2.SetActive (false);
			planeactive3.SetActive (false);
			planeactive4.SetActive (true);
			planeactive5.SetActive (false);
			planeactive4.gameObject.tag = "Player";
		}
		if(MenuPage.planenumber == 5)
		{
			planeactive1.SetActive (false);
			planeactive2.SetActive (false);
			planeactive3.SetActive (false);
			planeactive4.SetActive (false);
			planeactive5.SetActive (true);
			planeactive5.gameObject.tag = "Player";
		}
	}
}
