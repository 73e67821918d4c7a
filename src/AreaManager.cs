using UnityEngine;

/// <summary>
/// Holds no logic of its own.
/// </summary>
public class AreaManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
