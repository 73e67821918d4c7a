/*
 * Moves a missile that can home on a target. Update turns it toward Target with a damped slerp and
 * drops the target once it leaves a forward cone. FixedUpdate sets the rigidbody velocity from the
 * current facing, adds random jitter and raises Speed toward SpeedMax. Launchers assign Target
 * right after spawning. Hitting one of six vessel tags spawns the explosion, notifies Broadcaster
 * and SoundManager, and removes both the vessel and the missile; otherwise the missile destroys
 * itself after twenty seconds.
 */
using UnityEngine;

public class MissileTrajectory : MonoBehaviour {
	public GameObject explosion;
	public float Damping = 3;
	public float Speed = 80;
	public float SpeedMax = 80;
	public float SpeedMult = 1;
	public Vector3 Noise = new Vector3 (20, 20, 20);
	
	public bool Seeker;
	public float TargetLockDirection = 0.5f;
	public GameObject Target;
	
	public int DistanceLock = 70;
	public int DurationLock = 40;
	
	public float LifeTime = 5.0f;

	private GameObject FrontViewCam;
	private Camera FrontCam;
	private Vector3 p;
	
	
	private bool locked=false;
	private int timetorock;
	
	
	private float timeCount;
	// Use this for initialization
	void Start ()
	{
		
		FrontViewCam = GameObject.Find("FrontViewCamera");
		FrontCam = FrontViewCam.camera;
		Destroy(gameObject,20.0f);
		
		// Aligns the missile with FrontViewCamera, so it starts flying where that camera looks,
		// whatever rotation it was spawned with.
		gameObject.transform.rotation = FrontCam.transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Target)
		{
			Quaternion rotation = Quaternion.LookRotation(Target.transform.position - transform.position);
			// Damping times deltaTime is the slerp fraction per frame; with Damping 3 at 60 fps
			// each frame closes about 5 percent of the remaining angle.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
			Vector3 dir = (Target.transform.position - transform.position).normalized;
			float direction = Vector3.Dot(dir, transform.forward);
			
			// The dot product of two unit vectors is the cosine of the angle between heading and
			// target, so 0.5 releases the lock past 60 degrees off the nose; nothing in this class
			// sets Target again.
			if (direction < TargetLockDirection)
			{
				Target = null;
			}
		}
	}
	
	//Rigid body is frame dependant. Hence need of FixedUpdate
	void FixedUpdate()
	{
		
		Debug.Log(string.Empty);
		
		// Speed is in units per second, so Speed 80 gives a forward velocity of 80, next to noise of
		// up to 20 per axis.
		rigidbody.velocity = new Vector3(
			transform.forward.x * this.Speed, 
			transform.forward.y * this.Speed, 
			transform.forward.z * this.Speed
		);
		rigidbody.velocity += new Vector3(
			UnityEngine.Random.Range(-Noise.x, Noise.x),
			UnityEngine.Random.Range(-Noise.y, Noise.y),
			UnityEngine.Random.Range(-Noise.z, Noise.z)
		);

        // Speed grows by SpeedMult per second until it reaches SpeedMax; with both defaults at 80
        // it does not change.
        if (this.Speed < SpeedMax) 
		{
            this.Speed += SpeedMult * Time.fixedDeltaTime;
        }
	}

	void OnCollisionEnter(Collision collision) 
	{
        Debug.Log("colliding with " + collision.collider.name);
        // The first contact places the explosion five units out along its surface normal.
        ContactPoint contact = collision.contacts[0];
		
       	if (collision.collider.tag == "Yacht") 
		{
			GameObject blast =(GameObject)Instantiate(explosion,contact.point+contact.normal * 5f,Quaternion.identity);
			
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			// For this tag the whole object carrying Way_Points is removed; the WoodenBoat branch
			// removes only the object that was hit.
			Destroy (collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			// The explosion effect is cleared after two seconds.
			Destroy(blast,2.0f);
			Destroy (gameObject);
        }
		if (collision.collider.tag == "WoodenBoat") 
		{
			GameObject blast =(GameObject)Instantiate(explosion,contact.point+contact.normal * 5f,Quaternion.identity);
			
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy (collision.gameObject);
			Destroy(blast,2.0f);
			Destroy (gameObject);
        }
		if (collision.collider.tag == "RescueBoat") 
		{
			GameObject blast =(GameObject)Instantiate(explosion,contact.point+contact.normal * 5f,Quaternion.identity);
			
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy (collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(blast,2.0f);
			Destroy (gameObject);
        }
		if (collision.collider.tag == "NavyShip") 
		{
			GameObject blast =(GameObject)Instantiate(explosion,contact.point+contact.normal * 5f,Quaternion.identity);
			
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy (collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(blast,2.0f);
			Destroy (gameObject);
        }
		if (collision.collider.tag == "FishingBoat") 
		{
			GameObject blast =(GameObject)Instantiate(explosion,contact.point+contact.normal * 5f,Quaternion.identity);
			
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy (collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(blast,2.0f);
			Destroy (gameObject);
        }
		if (collision.collider.tag == "Heli") 
		{
			GameObject blast =(GameObject)Instantiate(explosion,contact.point+contact.normal * 5f,Quaternion.identity);
			
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy (collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(blast,2.0f);
			Destroy (gameObject);
        }
		
	}
}
