/*
 * Relays four parameterless game events through static events, so subscribers register once on the
 * class and any instance's method raises them to all.
 */
using UnityEngine;

public class EventBroadcaster : MonoBehaviour 
{
	public delegate void EventAction();

	public static event EventAction ObjectDestroyedEventMsg;

	public static event EventAction DroneHealthEventMsg;


	public static event EventAction HeliBulletEventMsg;


	public static event EventAction MineHitCollisionEventMsg;



	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ObjectDestroyed()
	{
		// Raised directly, so at least one subscriber must be registered before the call.
		ObjectDestroyedEventMsg();
	}


	public void DroneHealth()
	{
		DroneHealthEventMsg();
	}

	public void HeliBulletCollision()
	{
		HeliBulletEventMsg();
	}

	public void MineHitCollision()
	{
		MineHitCollisionEventMsg();
	}
}
