using UnityEngine;

public class WeaponRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// One degree per frame, so spin speed depends on frame rate.
		transform.Rotate(0,1,0);
	
	}


}
