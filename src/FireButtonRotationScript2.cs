using UnityEngine;

public class FireButtonRotationScript2 : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Turns 1.5 degrees per frame, opposite to FireButtonRotationScript1.
		transform.Rotate(0.0f,0.0f,1.5f);
	
	}
}
