using UnityEngine;

/// <summary>
/// Empty behaviour; it only marks an object in the scene.
/// </summary>
public class TopBottombar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
