/*
 * On-screen controls: Start finds nine GUITexture objects by scene name and sizes them from the
 * screen width, and stores the root object's Rigidbody. Update lets the pointer drag the gear knob
 * vertically after a press that began on it, clamping it between 52% and 80% of screen height.
 * Each frame it also tests the pointer against the button rectangles in MovementControl and checks
 * keys in onKeyDown and onKeyUp.
 */
using System;
using UnityEngine;

public class MobileControls : MonoBehaviour
{
	private GUITexture accelerationBtn;
    private GUITexture upBtn;
    private GUITexture leftBtn;
    private GUITexture rightBtn;
    private GUITexture downBtn;
    private GUITexture brakeBtn;
    private GUITexture cameraViewBtn;
    private GUITexture gearBox;
    private GUITexture gearRodKey;
    /// <summary>
    /// y_init holds the pointer y from the previous drag frame; each frame's difference moves the
    /// knob and y_init then advances to the current y.
    /// </summary>
    private float y_init  = 0f;
    private float y_current = 0f;
	private float y_assig = -35f;
    private float y_diff = 0f;
	private bool mouseHold =false;
	private bool dragStarted = false;
    public InputController ThrottleController = new InputController();
    /// <summary>
    /// Field initialisers read Screen.height once when the component is constructed; on an
    /// 800-pixel-high screen the knob's inset y stays between 416 and 640.
    /// </summary>
    private float topBoundary = Screen.height*0.80f;
    private float bottomBoundary = Screen.height*0.52f;
    private Rigidbody Parent;
    void Start()
    {
		Parent = gameObject.transform.root.gameObject.GetComponent<Rigidbody>();
        accelerationBtn = GameObject.Find("AccelerationKey").GetComponent<GUITexture>();
        // Screen.width / 15 is integer division, so a 1280-wide screen gives 85-pixel squares
        // rather than 85.33.
        accelerationBtn.pixelInset = new Rect(0, 0, Screen.width/15 ,Screen.width/15);
        upBtn = GameObject.Find("UpKey").GetComponent<GUITexture>();
        upBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        leftBtn = GameObject.Find("LeftKey").GetComponent<GUITexture>();
        leftBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        rightBtn = GameObject.Find("RightKey").GetComponent<GUITexture>();
        rightBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        brakeBtn = GameObject.Find("BrakeKey").GetComponent<GUITexture>();
        brakeBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        downBtn = GameObject.Find("DownKey").GetComponent<GUITexture>();
        downBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        cameraViewBtn = GameObject.Find("CamerazoomKey").GetComponent<GUITexture>();
        cameraViewBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        gearRodKey = GameObject.Find("GearRodKey").GetComponent<GUITexture>();
        // The rod is a tall strip, width/25 by width/5: 51 by 256 pixels when the screen is 1280
        // wide.
        gearRodKey.pixelInset = new Rect(0, 0, Screen.width / 25, Screen.width / 5);
        gearBox = GameObject.Find("GearBox").GetComponent<GUITexture>();
        // The knob starts 88.8% across and 67% up, inside the 52% to 80% band that Update clamps
        // it to.
        gearBox.pixelInset = new Rect(Screen.width*0.888f, Screen.height*0.67f, Screen.width / 40, Screen.width / 70);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // Fires every frame while the button is held, so the knob grab test below is repeated
            // each frame and guarded by dragStarted.
            MovementControl(Input.mousePosition);
        }
		// Releasing ends the drag and clears dragStarted so the next press can grab the knob again.
		if(Input.GetMouseButtonUp(0))
		{
			mouseHold = false;
			dragStarted = false;
		}
		if(mouseHold)
		{
			y_current = Input.mousePosition.y;
			// Example: if the pointer moved from y 400 to 420 since last frame, y_diff is 20 and
			// the knob rises 18 pixels after the 0.9 factor below.
			y_diff = y_current - y_init;
			y_init = y_current;

			// x is reset to 88.8% of width every frame, so a drag only changes the knob's height.
			gearBox.pixelInset = new Rect(Screen.width*0.888f,gearBox.pixelInset.y+y_diff*0.9f, Screen.width / 40, Screen.width / 70);
            print("screenHeight " + Screen.height + "pixins: " + gearBox.pixelInset.y);
            // Clamping runs after the move: a knob pushed past topBoundary is snapped back to it
            // and y_diff cleared, and bottomBoundary is kept the same way.
            if (gearBox.pixelInset.y > topBoundary)
            {
                y_diff = 0;
                gearBox.pixelInset = new Rect(gearBox.pixelInset.x, topBoundary, Screen.width / 40, Screen.width / 70);
            }
            if (gearBox.pixelInset.y < bottomBoundary)
            {
                y_diff = 0;
                gearBox.pixelInset = new Rect(gearBox.pixelInset.x, bottomBoundary, Screen.width / 40, Screen.width / 70);
            }
            
		}
        // Keyboard checks run every frame whatever the pointer is doing.
        onKeyDown();
        onKeyUp();
    }

    /// <summary>
    /// position is the pointer in screen pixels, the same space GetScreenRect returns.
    /// </summary>
    private void MovementControl(Vector2 position)
    {
        // Only a press that starts on the knob begins a drag; dragStarted keeps a held press from
        // restarting it and resetting y_init.
        if (gearBox.GetScreenRect().Contains(position) && dragStarted == false)
        {
			mouseHold=true;
			// Input.mousePosition here is the same value Update passed in as position during this
			// frame.
			y_init = Input.mousePosition.y;
			dragStarted =true;
        }
		if(accelerationBtn.GetScreenRect().Contains(position))
		{
        }
		if(upBtn.GetScreenRect().Contains(position))
		{

		}
		if(leftBtn.GetScreenRect().Contains(position))
		{
        }
		if(brakeBtn.GetScreenRect().Contains(position))
		{

		
		}
		if(rightBtn.GetScreenRect().Contains(position))
		{

		
		}
		if(cameraViewBtn.GetScreenRect().Contains(position))
		{

		}
		if(downBtn.GetScreenRect().Contains(position))
		{

		}
    }

	void onKeyDown()
    {
		
		if(Input.GetKeyDown(KeyCode.UpArrow)){
        }
		
		if(Input.GetKeyDown(KeyCode.DownArrow)){
        }
		
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
		}


		
		if(Input.GetKeyDown(KeyCode.Alpha2))
        {
		}
		
		if(Input.GetKeyDown(KeyCode.C))
		{
		}
		
		if(Input.GetKeyDown(KeyCode.B))
		{
		}
    }

	void onKeyUp()
    {
		
		if(Input.GetKeyUp(KeyCode.UpArrow)){
        }
		
		if(Input.GetKeyUp(KeyCode.DownArrow)){
        }
		
		if(Input.GetKeyUp(KeyCode.LeftArrow)){
        }
		if(Input.GetKeyUp(KeyCode.RightArrow)){
        }
		
		if(Input.GetKeyUp(KeyCode.Alpha2))
		{
		}
		if(Input.GetKeyUp(KeyCode.C))
		{
		}
		if(Input.GetKeyUp(KeyCode.B))
		{
		}
    }
}
