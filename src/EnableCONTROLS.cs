using UnityEngine;

/// <summary>
/// Hides the fire button at scene start.
/// </summary>
public class EnableCONTROLS : MonoBehaviour 
{
	public GameObject FireButton;
	
	
	// Use this for initialization
	void Start () 
	{
		FireButton.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
