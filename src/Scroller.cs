/*
 * Lets the user drag this object sideways with the mouse, keeping x between 25.5 and 29.4 while y
 * and z stay put.
 */
using UnityEngine;

public class Scroller : MonoBehaviour {
	Vector3 startingPoint;
	Vector3 screenPoint;
	Vector3 offset;

	Vector3 scanPos;
	Vector3 diff;

	public Camera cam;
	// Use this for initialization
	void Start () {

	}

	
	// Update is called once per frame
	void Update () {

	}
	
	void OnMouseDown()
	{

			scanPos = transform.position;
			screenPoint = cam.WorldToScreenPoint(scanPos);
			// The offset keeps the grab point fixed relative to the object, so it does not jump to
			// the pointer on the first drag frame.
			offset = scanPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
	}
	
	void OnMouseDrag()
	{
			Vector3 curScreenPoint =new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
			Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = new Vector3(Mathf.Clamp (curPosition.x, 25.5f, 29.4f),transform.position.y,transform.position.z);
		  OnMouseDown();

	}
}
