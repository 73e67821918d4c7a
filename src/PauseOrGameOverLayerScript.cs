/*
 * Handles the pause and game-over menu while either flag is set. A click whose HUD-camera ray hits
 * ResumeButton tells GameController to resume and restores the controls. RetryButton reloads the
 * current level, first showing a MoPub interstitial unless the remove-ads preference is 1.
 * HomeButton asks GameController to return to the main menu.
 */
using UnityEngine;

public class PauseOrGameOverLayerScript : MonoBehaviour 
{

	private Ray ray;
	private RaycastHit hit;
	public Camera HUDCamera;
	public GameObject JoyStick;
	public GameObject PauseButton;
	public GameObject HelpButton;
	public GameObject FireButton;
	public GameObject Slider;
	public GameObject ZoomButton;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Constants.isGamePaused || Constants.isGameOver)
		{
			if (Input.GetMouseButtonDown(0))
			{
				ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
				
				if(Physics.Raycast(ray,out hit))
				{
					
					if(hit.collider.tag == "ResumeButton")
					{
               			GameObject.Find("GameController").SendMessage("GameResume");
						this.JoyStick.SetActive(true);
						PauseButton.SetActive(true);
						HelpButton.SetActive(true);
						// The fire button comes back only in zoom view; outside it, the fire
						// button and the slider stay hidden.
						if(Constants.isGameZoom)
						{
							FireButton.SetActive(true);
						}
						else
						{
							Slider.SetActive(false);
							FireButton.SetActive(false);		
						}
						ZoomButton.SetActive(true);
					}
					if(hit.collider.tag == "RetryButton")
					{
						if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs, 0) != 1) 
						{
							Debug.Log("Restart AD SHOWN");
							MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
						}
						Application.LoadLevel(Application.loadedLevel);
					}
					if(hit.collider.tag == "HomeButton")
					{
						GameObject.Find("GameController").SendMessage("PAUSE_GoToMainMenu");
					}
				}
			}
		}
	
	}
}
