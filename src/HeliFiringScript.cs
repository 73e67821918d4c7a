/*
 * Switches a helicopter between patrolling and attacking each frame. When the Submarine object is
 * within Range and above a height of 83, it turns off Way_Points, sets
 * HeliMissileLaunchScript.isfireActive and faces the target. Otherwise it turns Way_Points back on
 * and stops firing.
 */
using UnityEngine;

public class HeliFiringScript : MonoBehaviour {

	
	public GameObject Submarine;
	public float Range = 1000;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		float Distance = Vector3.Distance(this.gameObject.transform.position, 
		                                  Submarine.transform.position);
		
		
		// Distance is measured between the two objects' positions, so with the default Range of
		// 1000 a target 999 units away counts as in range.
		if(Distance < Range)
		{
			
			// Below the height limit the helicopter keeps patrolling and does not fire, even when
			// the target is in range.
			if(Submarine.transform.position.y > 83)
			{
				this.gameObject.GetComponent<Way_Points>().enabled = false;
				this.gameObject.GetComponent<HeliMissileLaunchScript>().isfireActive = true;
				this.gameObject.transform.LookAt(Submarine.transform.position);
			}
			else
			{
				this.gameObject.GetComponent<Way_Points>().enabled = true;	
				this.gameObject.GetComponent<HeliMissileLaunchScript>().isfireActive = false;
			}
		}
		else
		{
			// Out of range gives the same result as being below the height limit.
			this.gameObject.GetComponent<Way_Points>().enabled = true;	
			this.gameObject.GetComponent<HeliMissileLaunchScript>().isfireActive = false;
		}


	}



  
}
