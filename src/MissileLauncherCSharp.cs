/*
 * Fires homing missiles from touches on the HUD FireButton, gated by a two-second timer made from
 * a prefab in Start. Each missile spawns at SpawnPosition, ignores this launcher's collider, and
 * locks onto an EnemyFighter under the player camera's screen centre.
 */
using UnityEngine;

public class MissileLauncherCSharp : MonoBehaviour {
	
	public GameObject missile;
	public Camera HUDCamera;
	public GameObject prefab_timer = null;
	private Timer MissileFireTimer;
	public GameObject player;
	private int enemyLayer;
	private GameObject Target;
	private GameObject thisMissile;
	public Camera PlayerCamera;

	public GameObject SpawnPosition;
	// Use this for initialization
	
	void Start () 
	{
		
		MissileFireTimer = CreateTimer(2.0f);	
		MissileFireTimer.StartTimer();
	}
	

	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0) 
		{
			Debug.Log("In touch count ");
			int i =0;
			// Every touch is tested, so two fingers on the button call Fire twice in one frame,
			// and the timer decides whether a missile goes out.
			while (i < Input.touchCount) 
			{
				
				Ray ray = HUDCamera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit))
				{
					if(hit.collider.tag == "FireButton" ) 
					{
							Fire();
					}
				}
				++i;
			}	
		}
	}		
	
	Timer CreateTimer(float delay_)
	{
		// Each call instantiates a separate timer object at the origin and returns its Timer with
		// the duration set.
		GameObject timer = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		Timer t = timer.GetComponent<Timer>(); 
		t.SetTimeDuration(delay_);		
		return t;
	}

	public void Fire()
	{
		
		
		if (MissileFireTimer.Toggle() == true)
		{
			FireOneShot();
		}
	}
	
	public void FireOneShot()
	{
		float screenCenterX = Screen.width/2;
		float screenCenterY = Screen.height/2;
		
		Ray centerRay = PlayerCamera.ScreenPointToRay(new Vector3(screenCenterX,screenCenterY,0));
		RaycastHit hit;
		
		
		Vector3 spawnPosition = SpawnPosition.transform.position;
		thisMissile =  Instantiate(missile,spawnPosition,transform.rotation) as GameObject;
		Physics.IgnoreCollision(thisMissile.collider, collider);
		// Without such a hit the missile gets no Target and does not home.
		if(Physics.Raycast(centerRay,out hit)) 
		{
			if(hit.collider.tag == "EnemyFighter") 	

			{
				thisMissile.GetComponent<MissileTrajectory>().Target = hit.collider.gameObject;
			}
		}
	}
}
