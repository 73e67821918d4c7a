/*
 * Shows the player's health on a bar object. Start subscribes to the heli-bullet and mine-hit
 * events, and OnDestroy removes both handlers. A bullet hit shrinks the bar's x scale while the
 * game is running and hides the bar once the game is over. A mine hit hides the bar at once.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour 
{

	public GameObject HealthBar;

	private Renderer renderer;

	// Use this for initialization
	void Start () 
	{
		renderer = HealthBar.GetComponent<Renderer>();
		EventBroadcaster.HeliBulletEventMsg += ManageHealthBarHeliBullet;
		EventBroadcaster.MineHitCollisionEventMsg += ManageHealthBarMineHit;


	}

	void OnDestroy()
	{
		EventBroadcaster.HeliBulletEventMsg -= ManageHealthBarHeliBullet;
		EventBroadcaster.MineHitCollisionEventMsg -= ManageHealthBarMineHit;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void ManageHealthBarHeliBullet()
	{

		ManageHealthBar();

	}

	void ManageHealthBarMineHit()
	{
		
		ManageHealthBarMine();
		
	}

	public void ManageHealthBar()
	{ 
		float healthToReduce = 0;
		// The amount taken off is the bullet's health damage as a fraction of total health,
		// applied to the bar's x scale.
		healthToReduce = Constants.TurretMissileHitPlayerHealthFactor /Constants.playerTotalHealth;
		
		// Unity's null check also catches a bar that has been destroyed, so a late event does not
		// reach a dead object.
		if(HealthBar)
		{
			if(!Constants.isGameOver)
			{
				HealthBar.transform.localScale += new Vector3(-healthToReduce, 0, 0) ;
			}
			else
			{
				HealthBar.SetActive (false);
			}
		}
	}

	public void ManageHealthBarMine()
	{ 
		float healthToReduce = 0;
		
			// A mine hit hides the whole bar instead of shrinking it.
			HealthBar.SetActive (false);
	}

}
