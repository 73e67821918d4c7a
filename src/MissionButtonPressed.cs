/*
 * On a click whose HUD-camera ray hits StartMissionButton, it clears the help and slow-game flags
 * and swaps the objective screens for the gameplay controls.
 */
using UnityEngine;

public class MissionButtonPressed : MonoBehaviour
{
	public GameObject GameObjectiveLayer;
	public GameObject GameStartObjectiveLayer;
	public GameObject JOyStick;
	public GameObject UpMovementButton;
	public GameObject DownMovementButton;
	public GameObject HelpButton;
	public GameObject PauseButton;
	public GameObject HelpScreen2;
	public GameObject Slider;
	public GameObject[] ObjectiveText;
	public Camera HudCamera;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			Ray ray;
			ray = HudCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit))
			{	
				if(hit.transform.tag == "StartMissionButton")
				{
					Constants.ishelpon = false;
					Constants.isGameSlow = false;
					// ObjectiveText is indexed by the one-based Constants.LevelCount, so level 1
					// hides element 0; the array needs at least LevelCount entries.
					ObjectiveText[Constants.LevelCount-1].SetActive(false);
					GameStartObjectiveLayer.SetActive(false);
					HelpScreen2.SetActive(false);
					JOyStick.SetActive(true);
					UpMovementButton.SetActive(true);
					DownMovementButton.SetActive(true);
					PauseButton.SetActive(true);
					HelpButton.SetActive(true);
				}
			}
		}	
	}
}
