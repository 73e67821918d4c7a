using UnityEngine;

public class DeerAnimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Kinematic so physics does not move the deer; iTween and animations drive it instead.
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
