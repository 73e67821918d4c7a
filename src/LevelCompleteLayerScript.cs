/*
 * Handles taps on the level-complete buttons by raycasting from HUDCamera and acting on the tag of
 * the first collider hit. Continue and home are sent as messages to the object named
 * GameController, and retry reloads the current scene by its index.
 */
using UnityEngine;

public class LevelCompleteLayerScript : MonoBehaviour {

	public Camera HUDCamera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit tapHit;
		    Ray tapRay = HUDCamera.ScreenPointToRay (Input.mousePosition);
	        if(Physics.Raycast( tapRay, out tapHit) )
	        {
				Debug.Log("button hit tag " + tapHit.collider.tag);
	            if( tapHit.collider.tag=="ContinueGame") 
	            {
					GameObject.Find("GameController").SendMessage("ContinueGame");
				}
				if( tapHit.collider.tag=="HomeButton") 
	            {
					GameObject.Find("GameController").SendMessage("GoToMainMenu");
				}
				if( tapHit.collider.tag=="RetryButton")
				{
					Application.LoadLevel(Application.loadedLevel);	
				}
			}
		}
		
	}
}
