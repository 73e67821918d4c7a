/*
 * Drives the zoom and weapon-switch HUD buttons by casting rays for new touches through HUDCamera
 * and flipping shared flags in Constants. Zoom off shows BackViewCamra and the joystick; zoom on
 * shows FrontViewCamra at a 10-degree field of view with the fire and switch buttons, and within
 * zoom the switch button alternates between the front missile view and MachineGunCamera with its
 * crosshair. Each view enables only its own camera's rotation script, and Start sets up the
 * unzoomed state.
 */
using UnityEngine;

public class ZoomButtonScript : MonoBehaviour {
	public GameObject JoyStick;
	public Camera HUDCamera;
	public GameObject ZoomImage;
	public Camera FrontViewCamra;
	public Camera BackViewCamra;
	public Camera MachineGunCamera;
	public GameObject FireButton;
	public GameObject SwitchWeapon;
	public GameObject Player;
	public GameObject CrossHairMachineGun;
	int fov;
	bool isZoom = false;
	public Sprite SwitchWeaponGun;
	public Sprite SwitchWeaponMissile;

	// Use this for initialization
	void Start () {

		BackViewCamra.enabled =true;
		FrontViewCamra.enabled =false;
		MachineGunCamera.enabled = false;
		FireButton.SetActive(false);
		SwitchWeapon.SetActive(false);
		SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;
		CrossHairMachineGun.SetActive(false);
		FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2>().enabled = false;
		MachineGunCamera.gameObject.GetComponent<SmoothRotationScript>().enabled = false;
	
	}
	
	// Update is called once per frame
	void Update () {

				// Game over or open help hides the joystick and both weapon buttons every frame;
				// the next block skips re-showing them in both cases, so they stay hidden.
				if(Constants.isGameOver || Constants.ishelpon)
				{
					JoyStick.SetActive(false);
					FireButton.SetActive(false);
					SwitchWeapon.SetActive(false);
				}



		// Re-shows fire and switch buttons each frame in zoom once help closes, but not after game
		// over.
		if(!Constants.ishelpon && Constants.isGameZoom && !Constants.isGameOver)
		{FireButton.SetActive(true);
			SwitchWeapon.SetActive(true);}



		if (Input.touchCount > 0) {
			
			Debug.Log ("In touch count ");
			int count  = Input.touchCount;
			for(int i = 0 ;i<count;i++)
			{
				
				Ray ray = HUDCamera.ScreenPointToRay (Input.GetTouch(i).position);
				
				RaycastHit hit;
				var touch = Input.GetTouch(i);
				
				// Only the Began phase counts, so a finger held on a button toggles it once rather
				// than every frame.
				if (Physics.Raycast (ray, out hit)  && touch.phase == TouchPhase.Began) {
					if (hit.collider.tag == "ZoomButton") {

						// Zoom on narrows the view to 10 degrees and zoom off restores 60; fov
						// keeps the value set on FrontViewCamra.
						Constants.isGameZoom =!Constants.isGameZoom;
						if(Constants.isGameZoom)
						{
							JoyStick.SetActive(false);
							ZoomImage.SetActive(true);
							BackViewCamra.enabled =false;
							FrontViewCamra.enabled =true;
							FrontViewCamra.fieldOfView =10;
							fov =10;
							FireButton.SetActive(true);
							SwitchWeapon.SetActive(true);
							CrossHairMachineGun.SetActive(false);
							// The submarine controls are skipped when Player is unassigned or
							// destroyed.
							if(Player)
							{
								// The submarine's controls are turned off while zoomed and back
								// on after.
								Player.GetComponent<submarinemovement>().enabled = false;
							}									
							FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2>().enabled = true;
							MachineGunCamera.gameObject.GetComponent<SmoothRotationScript>().enabled = false;
							SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;

						}
						else
						{
							// Leaving zoom clears the machine-gun choice and camera, so the next
							// zoom starts on the missile view.
							Constants.isMachineGunSelected =false;
							Constants.isCameraSwitch =false;
							MachineGunCamera.enabled =false;
							Debug.Log("Coming here in else");
							JoyStick.SetActive(true);
							ZoomImage.SetActive(false);
							BackViewCamra.enabled =true;
							FrontViewCamra.enabled =false;
							fov =60;								
							FrontViewCamra.fieldOfView =60;
							FireButton.SetActive(false);
							SwitchWeapon.SetActive(false);
							CrossHairMachineGun.SetActive(false);
							if(Player)
								{
									Player.GetComponent<submarinemovement>().enabled = true;
								}							
							FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2>().enabled = false;
							MachineGunCamera.gameObject.GetComponent<SmoothRotationScript>().enabled = false;
							SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;
						}


					}

					if (hit.collider.tag == "SwitchWeapon") {

						Constants.isCameraSwitch =!Constants.isCameraSwitch;
						// isCameraSwitch true selects the machine gun: MachineGunCamera and its
						// crosshair replace the front camera and zoom overlay.
						if(Constants.isCameraSwitch)
						{	Constants.isMachineGunSelected =true;
							FrontViewCamra.enabled =false;
							MachineGunCamera.enabled =true;
							ZoomImage.SetActive(false);
							FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2>().enabled = false;
							MachineGunCamera.gameObject.GetComponent<SmoothRotationScript>().enabled = true;
							CrossHairMachineGun.SetActive(true);
							// The button sprite shows the weapon that a tap would switch to, so
							// the missile sprite appears while the machine gun is active.
							SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponMissile;
						
						}
						else
						{Constants.isMachineGunSelected =false;
							FrontViewCamra.enabled =true;
							MachineGunCamera.enabled =false;
							ZoomImage.SetActive(true);
							FrontViewCamra.gameObject.GetComponent<SmoothRotationScript2>().enabled = true;
							MachineGunCamera.gameObject.GetComponent<SmoothRotationScript>().enabled = false;
							CrossHairMachineGun.SetActive(false);
							SwitchWeapon.GetComponent<SpriteRenderer> ().sprite = SwitchWeaponGun;

						}
							
						
						
					}

				}
			}
		}



	}
}
