using UnityEngine;

/// <summary>
/// Homing missile: faces the PlayerPlane every frame and takes 5 health from the player when it
/// hits an object tagged Submarine.
/// </summary>
public class HeliMissileBulletHandler : MonoBehaviour 
{
	private GameObject Submarine;
	public GameObject explosion;
	public float Damping = 3.0f;
	public float Speed = 80.0f; //Initial speed
	public float SpeedMax = 80.0f; //Maximum speed
	public float SpeedMult = 1.0f; //How fast rocket accelerates
	public bool Seeker = false; //Whether or not rocket is homing
	public Vector3 Noise = new Vector3(20,20,20); //Max limit of possible deviation from straight line
	//this way you can create SEVERAL missiles with slightly different deviation and they all will fly at their target not exactly as a bunch.
	
	public float TargetLockDirection = 0.5f;
	public int DistanceLock = 70;
	public int DurationLock = 40;
	private bool locked = false;
	
	private int timetorock = 0;
	private float timeCount =0;
	
	public float LifeTime = 5;
	
	// Use this for initialization
	void Start () 
	{
		Submarine = GameObject.Find ("PlayerPlane");
		Destroy(gameObject, LifeTime);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Submarine) 
		{
			gameObject.transform.LookAt(Submarine.transform.position);
		}
	}
	
	void FixedUpdate ()
	{
		Debug.Log(string.Empty);
		// Velocity is set fresh every physics step, then random Noise is added, so the noise
		// jitters the missile rather than piling up.
		rigidbody.velocity = new Vector3(transform.forward.x * Speed, transform.forward.y*Speed, transform.forward.z*Speed);
		rigidbody.velocity += new Vector3(UnityEngine.Random.Range(-Noise.x, Noise.x), UnityEngine.Random.Range(-Noise.y, Noise.y), UnityEngine.Random.Range(-Noise.z, Noise.z));
		// Speed rises by SpeedMult per second until it reaches SpeedMax; with the defaults of 80
		// and 80 it stays constant.
		if (Speed < SpeedMax) Speed += SpeedMult*Time.fixedDeltaTime;
	}
	 
	void OnCollisionEnter (Collision collision) 
	{

		Debug.Log("colliding with "+ collision.collider.name);
		ContactPoint contact = collision.contacts[0];
		
		if(collision.collider.tag == "Submarine")
		{
		
			GameObject explosionInstance = Instantiate(explosion,contact.point + contact.normal*5,Quaternion.identity ) as GameObject;
			
			// This is taken off directly, in addition to the bar update sent through the
			// Broadcaster.
			Constants.playerHealth -= Constants.TurretMissileHitPlayerHealthFactor;
			
			// Broadcaster and SoundManager are found by name, so both must exist in the scene.
			GameObject.Find("Broadcaster").SendMessage("HeliBulletCollision");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(explosionInstance,5.0f);
			Destroy(this.gameObject);
		}
		
	}
	
	
}
