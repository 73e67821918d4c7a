/*
 * Turns firing on in this object's HeliMissileLaunchScript while the submarine is within 700
 * units, and off otherwise, checked every frame.
 */
using UnityEngine;

public class ShipsFiringScript : MonoBehaviour {

		public GameObject Submarine;
		private float Range = 700;
	
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
				float distance = Vector3.Distance (gameObject.transform.position, Submarine.transform.position);
				if (distance < Range) {
						gameObject.GetComponent<HeliMissileLaunchScript>().isfireActive = true;
				} else {
						gameObject.GetComponent<HeliMissileLaunchScript>().isfireActive = false;
				}

		}
}
