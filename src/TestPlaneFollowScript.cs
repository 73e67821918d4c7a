/*
 * Switches this enemy between patrolling and chasing each frame by its distance to Plane: between
 * 100 and 200 units it disables its Way_Points follower, sets EnmeyFiringScript firing on and
 * steers toward the plane; otherwise it re-enables Way_Points and stops firing.
 */
using UnityEngine;


public class TestPlaneFollowScript : MonoBehaviour {

	public GameObject Plane;
	

	private float time;
	private int i;
	private Vector3 targetDir;

	
	// Use this for initialization
	void Start () {


		time = 10 ;
	
	}
	
	// Update is called once per frame
	void Update () {


		float distance = Vector3.Distance(Plane.transform.position,gameObject.transform.position);

		if( distance < 200 && distance >100)
		{

			gameObject.GetComponent<Way_Points>().enabled = false;
			if(distance >30)
			{
				gameObject.GetComponent<EnmeyFiringScript>().StartFiring = true;

			}
			else{

				gameObject.GetComponent<EnmeyFiringScript>().StartFiring = false;
			}

			targetDir = Plane.transform.position - transform.position;

			
			float step = 5 * Time.deltaTime;
			
			Vector3 direction = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0F);
			
			Debug.DrawRay(transform.position, direction, Color.red);
			transform.rotation = Quaternion.LookRotation(direction);
			// The target is the plane's position shifted by an integer from -100 to 99 on each
			// axis, drawn again every frame; at 60 fps step is about 0.083, used both as radians
			// of turn and units of movement.
			transform.position = Vector3.MoveTowards (transform.position , new Vector3(Plane.transform.position.x + Random.Range(-100,100), Plane.transform.position.y+ Random.Range(-100,100), Plane.transform.position.z + Random.Range(-100,100)), step);

		}
		else
		{
						
			gameObject.GetComponent<Way_Points>().enabled = true;
			gameObject.GetComponent<EnmeyFiringScript>().StartFiring = false;
			

		}

	}
}
