/*
 * Holds a private explosion field and empty Unity callbacks, so attaching it changes nothing.
 */
using UnityEngine;

public class MissileTrajectoryCsharp : MonoBehaviour {
	
	private GameObject explosion;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	
	void FixedUpdate()
	{
	}
}
