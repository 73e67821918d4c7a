/*
 * Drives missiles and the machine gun in zoom view. Each frame a ray through the machine-gun
 * camera's screen centre sets the crosshair colour. Then every HUD touch ray that hits FireButton
 * goes to Fire or MachineGunFire, according to Constants.isMachineGunSelected. Two prefab timers
 * made in Start gate the rates, 2.0 for missiles and 0.2 for bullets. Missiles lock onto a vessel
 * under the player camera's centre, and bullets fly along the machine-gun spawn point's facing.
 */
using UnityEngine;

public class MissileLauncherScriptInZoom : MonoBehaviour
{
	public GameObject missile;
	public Camera HUDCamera;
	public GameObject prefab_timer = null;
	private Timer MissileFireTimer;
	private Timer MachineGunFireTimer;
	public GameObject player;
	private int enemyLayer;
	private GameObject Target;
	private GameObject thisMissile;
	public Camera PlayerCamera;
	public Camera MachineGunCamera;
	
	public GameObject SpawnPosition;
	public GameObject MachineGunSpawnPosition;
	public GameObject Bullet;
	
	
	public GameObject CrossHairImage;
	public Sprite CrossHairRed;
	public Sprite CrossHairGreen;
	public GameObject Muzzle1;
	public GameObject Muzzle2;

	/// <summary>
	/// These use integer division of the screen size and are read once, when the component is
	/// created; a 1281-pixel width gives 640.
	/// </summary>
	private float screenCenterX = Screen.width/2;
	private float screenCenterY = Screen.height/2;
	
	// Use this for initialization
	void Start () 
	{
		Muzzle1.SetActive(false);
		Muzzle2.SetActive(false);
		
		MissileFireTimer = CreateTimer(2.0f);	
		MissileFireTimer.StartTimer();
		MachineGunFireTimer = CreateTimer(0.2f);	
		MachineGunFireTimer.StartTimer();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Ray centerRay = MachineGunCamera.ScreenPointToRay(new Vector3(screenCenterX,screenCenterY,0));
		RaycastHit hit;
		// Red appears only for the six vessel tags. A hit on anything else keeps the current
		// sprite, and green needs the ray to hit nothing at all.
		if(Physics.Raycast(centerRay, out hit)) 
		{
			if(hit.collider.tag == "FishingBoat" || hit.collider.tag == "NavyShip" || hit.collider.tag == "RescueBoat" || hit.collider.tag == "WoodenBoat" || hit.collider.tag == "Yacht" ||  hit.collider.tag == "Heli")
			{
				CrossHairImage.GetComponent<SpriteRenderer>().sprite = CrossHairRed;
			}
		}
		else
		{
			CrossHairImage.GetComponent<SpriteRenderer>().sprite = CrossHairGreen;	
		}
		if (Input.touchCount > 0) 
		{
			Debug.Log("In touch count ");
			int i =0;
			while (i < Input.touchCount) 
			{
				
				Ray ray = HUDCamera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit touchHit;
				
				if(Physics.Raycast(ray,out touchHit))
				{
					if(touchHit.collider.tag == "FireButton" ) 
					{
							// The flag is read per touch, so a weapon switch applies from the next
							// press.
							if(!Constants.isMachineGunSelected)
							{
								Fire();
							}
							else
							{
								MachineGunFire();
							}
					}
				}
				++i;
			}	
		}
	}		
	Timer CreateTimer(float delay_)
	{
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
	public void MachineGunFire()
	{
		// The muzzle flashes are switched off only here, on a press the timer turns down.
		if(MachineGunFireTimer.Toggle() == true) 
		{	
			FireMachineGunShot();
		}
		else
		{	
			Muzzle1.SetActive(false);
			Muzzle2.SetActive(false);
		}
	}
	public void FireOneShot()
	{
		float screenCenterX = Screen.width/2;
		float screenCenterY = Screen.height/2;
		
		Ray centerRay = PlayerCamera.ScreenPointToRay(new Vector3(screenCenterX,screenCenterY,0));
		Debug.DrawRay(centerRay.origin, centerRay.direction * 1000, Color.yellow);
		Debug.DrawRay(new Vector3(screenCenterX,screenCenterY,0),transform.forward);
		RaycastHit hit;
		
		
		Vector3 spawnPosition = SpawnPosition.transform.position;
		thisMissile =  Instantiate(missile,spawnPosition,transform.rotation) as GameObject;
		GameObject.Find("SoundManager").SendMessage("Missile_Launch");
		// Keeps the new missile from colliding with this launcher's collider.
		Physics.IgnoreCollision(thisMissile.collider, collider);
		// The target lock uses the player camera, not the machine-gun camera that sets the
		// crosshair colour.
		if(Physics.Raycast(centerRay,out hit)) 
		{
			if(hit.collider.tag == "FishingBoat" || hit.collider.tag == "NavyShip" || hit.collider.tag == "RescueBoat" || hit.collider.tag == "WoodenBoat" || hit.collider.tag == "Yacht" ||  hit.collider.tag == "Heli") 
			{
				thisMissile.GetComponent<MissileTrajectory>().Target = hit.collider.gameObject;
			}
		}
	}
	public void FireMachineGunShot()
	{
		Muzzle1.SetActive(true);
		Muzzle2.SetActive(true);
		float screenCenterX = Screen.width/2;
		float screenCenterY = Screen.height/2;
		
		Ray centerRay = MachineGunCamera.ScreenPointToRay(new Vector3(screenCenterX,screenCenterY,0));
		Debug.DrawRay(centerRay.origin, centerRay.direction * 1000, Color.yellow);
		Debug.DrawRay(new Vector3(screenCenterX,screenCenterY,0),transform.forward);
		RaycastHit hit;
		
		
		Vector3 spawnPosition = MachineGunSpawnPosition.transform.position;
		thisMissile =  Instantiate(Bullet,spawnPosition,transform.rotation) as GameObject;
		// The rotation is then copied from the spawn point, so bullets follow the gun's facing
		// rather than this object's.
		thisMissile.transform.rotation = MachineGunSpawnPosition.transform.rotation;
		GameObject.Find("SoundManager").SendMessage("Machine_Gun_Firing");
	}
}
