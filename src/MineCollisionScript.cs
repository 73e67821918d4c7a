/*
 * Destroys this object once it is older than ten seconds and more than 1000 units from the object
 * named PlayerPlane.
 */
using UnityEngine;

public class MineCollisionScript : MonoBehaviour 
{
	private GameObject Player;
	private bool ObjectDestroyMsgSent;
	private float timing;
	// Use this for initialization
	void Start () 
	{
		ObjectDestroyMsgSent = false;
		Player = GameObject.Find ("PlayerPlane");
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
		timing = timing + Time.deltaTime;
		float distance = Vector3.Distance(Player.transform.position,gameObject.transform.position);
		
		if(distance>1000 && ObjectDestroyMsgSent == false && timing >10) 
		{
			// Set first, so later frames before the object is actually removed skip the destroy
			// request.
			ObjectDestroyMsgSent =true;
			DestroyObject();
		}
	}
	
	void DestroyObject() 
	{
		Destroy(gameObject);
	}
}
