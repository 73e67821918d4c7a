/*
 * Shows the level objective when the help button is tapped. A ray is cast from HudCamera through
 * the press point, and a hit tagged HelpButton sets Constants.ishelpon and sends ShowObjective to
 * the GameController object.
 */
using UnityEngine;

public class HelpButtonScript : MonoBehaviour {


	public Camera HudCamera;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);  
			// Only the first collider the ray hits is tested, so the help button needs a collider
			// and must not sit behind another one.
			if (Physics.Raycast(ray, out hit))
			{ 
				if(hit.transform.tag == "HelpButton" )
				{
					Debug.Log("Games Paused");
					Constants.ishelpon = true;
					// GameObject.Find only finds an active object named exactly GameController.
					GameObject.Find("GameController").SendMessage("ShowObjective"); 

				}
			}
		}	
	}
}
