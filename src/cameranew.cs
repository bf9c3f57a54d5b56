/*
 * Each frame copies the player's local rotation onto the object named "cam", moves this camera to
 * cam's position and rotation, then aims it at "CamTarget".
 */
using UnityEngine;

public class cameranew : MonoBehaviour
{
    GameObject target;
    
    // Use this for initialization
    void Start()
    {

        target = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
	
		transform.position = GameObject.Find("cam").transform.position;
		GameObject.Find("cam").transform.localRotation = target.transform.localRotation;
		transform.localRotation = GameObject.Find("cam").transform.localRotation;
		transform.LookAt(GameObject.Find("CamTarget").transform);
    }
}
