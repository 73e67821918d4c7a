/*
 * Spawns a player missile for every touch that lands on a FireButton collider seen by the HUD
 * camera.
 */
using UnityEngine;

public class FireButtonScript : MonoBehaviour 
{
	public Camera HUDCamera;
	
	public GameObject missile;
	public GameObject PlayerObject;
	
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		
		 // Every touch phase counts, so a held finger fires one missile per frame.
		 if (Input.touchCount>0){
			
					Debug.Log ("In touch count ");
			for (int count=Input.touchCount,i=0; i<count; i++)
			{
				Ray ray = HUDCamera.ScreenPointToRay(Input.GetTouch(i).position);
			
				RaycastHit hit;
				if( Physics.Raycast(ray, out hit) && hit.collider.tag == "FireButton" )
				{ 
					
					 	// (0,-0.4,1)*10 is (0,-4,10): 4 units below and 10 ahead of the player in
					 	// its local space, including its scale.
					 	Vector3 missileSpawnPos = new Vector3(0,-0.4f,1)*10;
					missileSpawnPos = PlayerObject.transform.TransformPoint(missileSpawnPos);
						GameObject missileObject = Instantiate(missile,missileSpawnPos ,PlayerObject.transform.rotation) as GameObject;		
	  					Physics.IgnoreCollision(missileObject.collider, collider);
							
						
					
				}
			}
		}
	
	
		
	}
}
