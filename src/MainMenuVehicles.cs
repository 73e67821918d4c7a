/*
 * Spawns four vehicles at the menu's spawn points and moves them forward every frame. Start needs
 * at least four entries in both arrays. Vehicles 0 and 3 face +90 degrees while 1 and 2 face -90,
 * so the two pairs drive in opposite directions.
 */
using UnityEngine;

public class MainMenuVehicles : MonoBehaviour {
	
	public GameObject[] spawnPoints;
	public GameObject[] vehicles;
	
	private GameObject newVehicle,newVehicle1,newVehicle2,newVehicle3;
	// Use this for initialization
	void Start () {
		
		Vector3 spawnPosition = spawnPoints[0].transform.position;
		Vector3 spawnPosition1 = spawnPoints[1].transform.position;
		Vector3 spawnPosition2 = spawnPoints[2].transform.position;
		Vector3 spawnPosition3 = spawnPoints[3].transform.position;
		
		newVehicle = (GameObject)Instantiate(vehicles[0],spawnPosition,Quaternion.Euler(0,90,0)); 
		newVehicle1 = (GameObject)Instantiate(vehicles[1],spawnPosition1,Quaternion.Euler(0,-90,0)); 
		newVehicle2 = (GameObject)Instantiate(vehicles[2],spawnPosition2,Quaternion.Euler(0,-90,0)); 
		newVehicle3 = (GameObject)Instantiate(vehicles[3],spawnPosition3,Quaternion.Euler(0,90,0)); 
	}
	
	
	// Update is called once per frame
	void Update () { 
		// Each step is 0.08 units per frame in local space and is not scaled by time, so at 60
		// frames per second a vehicle covers 4.8 units a second; SetActive also re-enables each
		// vehicle every frame.
		newVehicle.SetActive(true);
		newVehicle.transform.Translate(0,0,0.08f);
		newVehicle1.SetActive(true);
		newVehicle1.transform.Translate(0,0,0.08f);
		newVehicle2.SetActive(true);
		newVehicle2.transform.Translate(0,0,0.08f);
		newVehicle3.SetActive(true);
		newVehicle3.transform.Translate(0,0,0.08f);
	}
	
	

	
}
