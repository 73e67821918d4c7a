/*
 * Spins the object about its local z by 50 degrees each frame, clockwise when forward is set, and
 * stops while the game is paused, completed or over.
 */
using UnityEngine;

public class FanRotationScript : MonoBehaviour 
{
	
		public bool forward;
	
	
	// Use this for initialization
	void Start ()
	{
		
		forward = true;
	   
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(Constants.isGamePaused  == false && Constants.IsLevelCompleted == false && Constants.isGameOver == false )
		{
		if(forward)
		{
		 	Vector3 temp = transform.localEulerAngles;
	
			temp.z -= 50.0f;
	
			transform.localEulerAngles = temp;
	
		}
		else
		{
			Vector3 temp = transform.localEulerAngles;
	
			temp.z += 50.0f;
	
			transform.localEulerAngles = temp;

		}
		}
	}
}
