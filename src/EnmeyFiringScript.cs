/*
 * Fires a missile from this object's position and rotation each time its five-second Timer returns
 * true from Toggle. Firing starts only after other code sets StartFiring, because Start clears it.
 */
using UnityEngine;

public class EnmeyFiringScript : MonoBehaviour 
{
	public GameObject prefab_timer;
	Timer EnemyFireTimer;
	GameObject Target;
	GameObject EnemyMissile;
	
	public bool StartFiring;
	public GameObject missile;
	
	
	// Use this for initialization
	void Start () 
	{
		StartFiring = false;
		
		
		EnemyFireTimer = CreateTimer(5.0f);
		EnemyFireTimer.StartTimer();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StartFiring && EnemyFireTimer.Toggle())
		{
				EnemyMissile = Instantiate(missile,transform.position,transform.rotation) as GameObject ;		
	  			// The missile ignores this shooter's collider, so it does not strike it on spawn.
	  			Physics.IgnoreCollision(EnemyMissile.collider, collider);
		}
	}
	
	Timer CreateTimer(float delay_)
	{
		GameObject goTimer = (GameObject) Instantiate(prefab_timer,Vector3.zero,Quaternion.identity);
		Timer t = goTimer.GetComponent<Timer>();
		t.SetTimeDuration(delay_);
		return t;
	}
}
