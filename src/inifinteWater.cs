using UnityEngine;

/// <summary>
/// Keeps the water under the object named PlayerPlane in x and z, at its own height, so the sea
/// never ends; DroneBlast turns it off when the plane crashes, and then it stops following.
/// </summary>
public class inifinteWater : MonoBehaviour {

	private GameObject Player;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find("PlayerPlane");
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(Player.transform.position.x, transform.position.y, Player.transform.position.z);
	}
}
