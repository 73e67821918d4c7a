using UnityEngine;

/// <summary>
/// Has no behaviour; firing is done in RangeCheckScript.
/// </summary>
public class PlayerMissileFireScript : MonoBehaviour {
		

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
