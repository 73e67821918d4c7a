/*
 * Ends the run when this object meets water, a Plane or an enemy fighter. It spawns the blast
 * effect, notifies the game controller and sound manager by SendMessage, zeroes player health,
 * stops the infinite water, disables the plane's controller and destroys the plane. Time is frozen
 * three seconds later.
 */
using UnityEngine;
using System.Collections;
public class DroneBlast : MonoBehaviour 
{
	Vector3 explosionPos;
	public GameObject DestroyBlast;
	
	public GameObject PlaneHead;
	public GameObject PlaneObj;
	// Use this for initialization
	void Start ()
	{
		
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
	
	}
	/// <summary>
	/// Trigger hits also destroy the other object and disable BirdController; the collision path
	/// below disables FlightScript instead and leaves the other object in place.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
	   	if(collider.gameObject.tag == "water" ||  collider.gameObject.tag == "Plane" || collider.gameObject.tag == "EnemyFighter")
		{
			explosionPos =collider.collider.gameObject.transform.position;
			Instantiate(DestroyBlast,gameObject.transform.position,transform.rotation);
			// SendMessage needs objects named exactly GameController and SoundManager in the
			// scene.
			GameObject.Find ("GameController").SendMessage ("setBlast");
			GameObject.Find ("SoundManager").SendMessage ("Play_Blast_Sound");
			Constants.playerHealth = 0;
		
			GameObject.Find ("InfiteWater").GetComponent<inifinteWater>().enabled = false;
			
			PlaneHead.GetComponent<BirdController>().enabled = false;
			
			Destroy (PlaneObj);
			
			Destroy(collider.gameObject);
		
			StartCoroutine(StopTime());
			
		}
		
	
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.collider.tag == "water" ||  collision.collider.tag == "Plane")
		{
		
			explosionPos =collision.collider.gameObject.transform.position;
			Instantiate(DestroyBlast,gameObject.transform.position,transform.rotation);
			GameObject.Find ("GameController").SendMessage ("setBlast");
			GameObject.Find ("SoundManager").SendMessage ("Play_Blast_Sound");
			Constants.playerHealth = 0;
		
			GameObject.Find ("InfiteWater").GetComponent<inifinteWater>().enabled = false;
			
			PlaneHead.GetComponent<FlightScript>().enabled = false;
			
			Destroy (PlaneObj);
		
		
			StartCoroutine(StopTime());
			
		}
    }
	
	IEnumerator gameovercall()
	{
		yield return new WaitForSeconds(1.0f);
	}
	/// <summary>
	/// WaitForSeconds counts scaled time; setting timeScale to 0 then halts all scaled motion.
	/// </summary>
	IEnumerator StopTime()
	{
		yield return new WaitForSeconds(3.0f);
		Time.timeScale = 0;
	}
}
