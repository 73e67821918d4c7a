/*
 * Fires a missile prefab from SpawnPosition each time its timer period comes round while
 * isfireActive is true. HeliFiringScript sets that flag from the target's range and height. Each
 * launcher builds its own timer from prefab_timer in Start.
 */
using UnityEngine;

public class HeliMissileLaunchScript : MonoBehaviour {
		
	public GameObject prefab_timer;	
	
	Timer MissileFireTimer;
	public GameObject SpawnPosition;
	public GameObject missile;
	public bool isfireActive;

	// Use this for initialization
	void Start () {
		
	// The timer is built and started with a five-second period before isfireActive is cleared.
	MissileFireTimer = CreateTimer(5f);
	MissileFireTimer.StartTimer();
		
		isfireActive = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// The && short-circuits, so the timer's Toggle is not called while firing is off.
		if(isfireActive && MissileFireTimer.Toggle())
		{
			FireOneShot();
		}
	}
	
	public void FireOneShot()
	{
		Vector3 MissilePosition = SpawnPosition.transform.position;
		
		// The missile takes the helicopter's rotation, not SpawnPosition's.
		Instantiate(missile,MissilePosition,transform.rotation);
		
	}
	
	private Timer CreateTimer(float delay_) {
		
		// A separate timer object is created for each launcher, so launchers do not share firing
		// periods.
		GameObject timer_ = (GameObject) Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		
		Timer t = timer_.GetComponent<Timer>();
		
		t.SetTimeDuration(delay_);
		
		return t;
	}
	
}
