/*
 * Steers an enemy missile at the object named PlayerPlane once it is within 100 units, and
 * otherwise pushes it forward with physics force. On touching a Player-tagged trigger it spawns an
 * explosion, takes 5 from player health and removes itself.
 */
using UnityEngine;

public class EnemyMissileTrajectory : MonoBehaviour 
{
	public GameObject explosion;
	public GameObject Target;
	
	// Use this for initialization
	void Start ()
	{
	
		Target = GameObject.Find ("PlayerPlane");
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		float dist = Target ? Vector3.Distance(Target.transform.position, transform.position) : 0f;
		
		
		if (Target && dist < 100)
		{
			Vector3 targetDir = Target.transform.position - transform.position;
			
			// Used both as radians of turn and as units of travel per frame; at 60 fps that is
			// about 0.167 of each.
			float step = 10f*Time.deltaTime;
			
			Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
        	Debug.DrawRay(transform.position, newDir, Color.red);
		
			transform.rotation = Quaternion.LookRotation(newDir);
		
			transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, step);
		}
		else
			rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * 10);
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("colliding with " + other.collider.name);
		if(other.collider.tag == "Player")
		{
			GameObject particleExplosion  =  Instantiate(explosion,other.collider.gameObject.transform.position,Quaternion.identity)as GameObject;
			
			GameObject.Find ("SoundManager").SendMessage ("Play_Blast_Sound");
			
			Constants.playerHealth -=5f;
			 		Destroy(particleExplosion, 2.0f);
				Destroy(gameObject);
		}
	}
}
