/*
 * On a click whose HUD-camera ray hits PauseButton, and only while the game is neither over nor
 * completed, it tells GameController to pause and hides the joystick, zoom and weapon-switch
 * buttons.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public Camera HudCamera;
	public GameObject JoyStick;
	public GameObject Slider;
	public GameObject HelpButton;
	public GameObject FireButton;
	public GameObject ZoomButton;
	
	public GameObject SwitchWeaponButton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray;
			RaycastHit hit;
			ray = HudCamera.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray,out hit))
			{
				
				if(hit.transform.tag == "PauseButton" && Constants.isGameOver ==false &&  Constants.IsLevelCompleted == false)
				{
					Debug.Log("Games Paused");
               		GameObject.Find("GameController").SendMessage("GamePaused");
					this.JoyStick.SetActive(false);
					// Resume in the pause layer re-enables the joystick and zoom buttons but not
					// the weapon-switch button.
					ZoomButton.SetActive(false);
					SwitchWeaponButton.SetActive(false);
				}
			}
		}
	
	}
}
