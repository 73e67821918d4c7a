/*
 * Turns a finger or mouse drag into the position of an on-screen stick knob and offers it as a
 * scaled offset. Update sends device touches or mouse input to three handlers. The press sets up a
 * plane facing the camera and records the grab offset. The drag moves the knob but keeps it within
 * radius of its rest point, and the release snaps it back. Other components poll GetPosition each
 * frame rather than receive events.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
	/// <summary>
	/// Rest position captured in Start; every clamp and the release snap are measured from it, so
	/// wherever the knob sits at Start becomes its centre.
	/// </summary>
	private Vector3 oldPosition;
	public float radius = 3f;
	/// <summary>
	/// Id of the finger that grabbed the knob, or -1 when none; only that finger's Moved, Ended and
	/// Canceled phases move the knob, so other touches leave it alone.
	/// </summary>
	private float fingerId = -1;//For Device Touch
	public GameObject cameraObject;
	private Camera _camera;
	private float dist;
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;
	public bool joystickEnabled = true;
	public bool isVertical;
	public bool isHorizontal;
	public int btnIndex;
	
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
				Debug.Log("Player is in device");
				// A touch grabs the knob only when its Began ray hits this object's own collider;
				// touches that start elsewhere never set fingerId.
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
								if(hit.collider.transform == transform)
								{
									fingerId = Input.GetTouch(i).fingerId;
									Debug.Log("Collider hit on Touch Begin:" + hit.collider.transform.name + "--fingeid:" + fingerId);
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
							// Clearing the id ends the grab, so a later Moved phase from any
							// finger is ignored until a new Began hits the knob.
							fingerId = -1;
						}
					}
					/*for touch end*/
				}
			}
			
			else
			{
				// Mouse input skips the collider test, so a left press anywhere sets the grab
				// offset and holding the button drags the knob.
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
	/// Displacement from rest divided by radius and scaled by 1.5, so its magnitude is at most 1.5;
	/// with radius 3 and the knob 3 units to the right, x is 1.5.
	/// </summary>
	public Vector3 GetPosition()
	{
		return ((transform.position - oldPosition) / radius) * 1.5f;
	}
	
	/// <summary>
	/// The plane through the knob facing the camera is fixed here and reused by every drag; the
	/// offset keeps the knob from jumping to sit under the finger.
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
		// ClampMagnitude caps the distance from rest: with radius 3, a drag that would put the
		// knob at (4, 0, 0) from rest lands it at (3, 0, 0).
		transform.position = oldPosition + Vector3.ClampMagnitude (newDiff, radius);
		
		// Axis locks work in local space: vertical-only zeroes local x, horizontal-only zeroes
		// local y, and both flags or neither leave the clamped position as is.
		if(isVertical && !isHorizontal)
		{
			transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
		}
		else if(isHorizontal && !isVertical)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
		}
		else
		{
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
		}
	}
	
	private void OnMouseUpEvent(Vector2 touch)
	{
		// Back at rest, GetPosition returns zero until the next grab.
		transform.position = oldPosition;
	}
	
}
