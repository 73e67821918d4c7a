using UnityEngine;

public class ShipDestroy : MonoBehaviour {

		// Use this for initialization
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		void OnTriggerEnter(Collider other)
		{       
				Debug.Log ("enter");
				// Anything entering the trigger is destroyed, with no tag check.
				Destroy(other.gameObject);
		}
}
