/*
 * Works the same drag-to-knob stick as JoyStick, with three differences. A touch grabs it when its
 * ray hits any collider tagged JoyTouch, GetPosition is not scaled, and no axis lock is applied.
 * Update sends device touches or mouse input to press, drag and release handlers, which share the
 * plane and grab offset set on press. Callers poll GetPosition.
 */
using UnityEngine;

public class JoyStickcontrolll : MonoBehaviour
{
	private Vector3 oldPosition;
	public float radius = 3f;
	/// <summary>
	/// Id of the grabbing finger, or -1 when none; only that finger's Moved, Ended and Canceled
	/// phases move the knob.
	/// </summary>
	private float fingerId = -1;//For Device Touch
	public GameObject cameraObject;
	private Camera _camera;
	private float dist;
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;
	public bool joystickEnabled = true;
	
	void Start ()
	{
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent <Camera>();
	}

	private Ray ray;
	private RaycastHit hit;
	void Update ()
	{
		if(joystickEnabled)
		{
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					
					/*for touch begin*/
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						if(Physics.Raycast(ray, out hit))
						{
							if(hit.collider != null)
							{
								// Any collider tagged JoyTouch counts, so every instance of this
								// script grabs a touch that lands on such a collider, not only
								// touches on its own knob.
								if(hit.collider.tag == "JoyTouch")
								{
									fingerId = Input.GetTouch(i).fingerId;
									OnMouseDownEvent(Input.GetTouch(i).position);
								}
							}
						}
					}
					/*for touch begin*/
					
					/*for touch move*/
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					/*for touch move*/
					
					/*for touch end*/
					if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
					/*for touch end*/
				}
			}
			
			else
			{
				// Mouse input skips the tag test, so a left press anywhere sets the grab offset.
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				/*for mouse down*/
				if(Input.GetMouseButtonDown(0))
				{
					OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				/*for mouse down*/
				/*for mouse move*/
				if(Input.GetMouseButton(0))
				{
					OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				/*for mouse move*/
				/*for mouse up*/
				if(Input.GetMouseButtonUp(0))
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				/*for mouse up*/
			}
		}
	}
	
	/// <summary>
	/// Unscaled offset with a magnitude of at most 1: with radius 3 and the knob 1.5 units up, y is
	/// 0.5.
	/// </summary>
	public Vector3 GetPosition()
	{
		return ((transform.position - oldPosition) / radius) * 1f;
	}
	
	/// <summary>
	/// Fixes the camera-facing plane through the knob for later drags and records the grab offset
	/// so the knob does not jump under the finger.
	/// </summary>
	private void OnMouseDownEvent(Vector2 touch)
	{
		plane.SetNormalAndPosition (_camera.transform.forward, transform.position);
		var Ray = _camera.ScreenPointToRay (touch);
		var dist = 0f;
		plane.Raycast (Ray, out dist);
		v3Offset = transform.position - Ray.GetPoint (dist);
	}
	
	private void OnMouseDragEvent(Vector2 touch)
	{
		var Ray = _camera.ScreenPointToRay (touch);
		var dist = 0f;
		plane.Raycast (Ray, out dist);
		var v3P = Ray.GetPoint (dist);
		var newXY = v3P + v3Offset;
		var newDiff = newXY - oldPosition;
		// With radius 3, a drag that would reach (4, 0, 0) from rest stops at (3, 0, 0).
		transform.position = oldPosition + Vector3.ClampMagnitude (newDiff, radius);
		
	}
	
	private void OnMouseUpEvent(Vector2 touch)
	{
		// Release returns the knob to rest, so GetPosition reads zero until the next grab.
		transform.position = oldPosition;
	}
	
}
