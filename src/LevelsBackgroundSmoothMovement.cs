/*
 * Pans the level background sideways as the first finger drags, easing toward the target with
 * SmoothDamp.
 */
using UnityEngine;

public class LevelsBackgroundSmoothMovement : MonoBehaviour {
	
	public float speed_editor=0.5f, speed=0.5f;
	private float x, y;
	private float xSmooth, ySmooth;
	public float smoothTime=0.3f;
	private float xVelocity, yVelocity;

	// Use this for initialization
	void Start () {
		// SmoothDamp uses Time.deltaTime by default, so a timeScale of 0 left over from another
		// scene would freeze the easing; this sets it back to 1.
		Time.timeScale=1;	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount>0)
		{
			Touch touch =Input.GetTouch(0);
			x += touch.deltaPosition.x;
			y += touch.deltaPosition.y;

			// The summed drag is clamped to -270..0 across; with speed 0.5 the background settles
			// between x = -135 and 0.
			x = Mathf.Clamp(x,-270,0);
			y = Mathf.Clamp(y,-7,10);
		}
		
		xSmooth =  Mathf.SmoothDamp(xSmooth,x,ref xVelocity,smoothTime); 
		ySmooth =  Mathf.SmoothDamp(ySmooth,y,ref yVelocity,smoothTime); 
		transform.position = new Vector3(xSmooth *speed,transform.position.y,transform.position.z);
	}
}
