/*
 * Moves the menu submarine forward along its own axis at 30 units per second, scaled by frame
 * time, without stopping.
 */
using UnityEngine;

public class MainMenuSubmarineMovement : MonoBehaviour {
	
	CharacterController character ;
	private float finalSpeed = 1000;
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime * 30); 
	}
}
