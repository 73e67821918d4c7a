using UnityEngine;

/// <summary>
/// Sets the position to itself each frame, so the transform never changes.
/// </summary>
public class FrontCameraUpwardMovement : MonoBehaviour 
{
	public UnityEngine.UI.Slider slider;
	public UnityEngine.UI.Text text;
	
	private float lastvalue;
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
	}
}
