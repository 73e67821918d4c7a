/*
 * Raises Submarine while a finger rests on the collider tagged MoveUp, found by casting a ray for
 * each touch through the camera taken from cameraObject in Start.
 */
using UnityEngine;

public class UPButtonControl : MonoBehaviour {

	Vector3 oldPosition;
	public GameObject cameraObject;
	Camera _camera ;

	public float radius = 3.0f;
	float fingerId = -1.0f;
	float dist;
	Vector3 v3Offset;
	Plane plane;
	float distanceOffset;

	public GameObject Submarine;
	Ray ray;
	RaycastHit hit;

	public bool joystickEnabled=true;
	// Use this for initialization
	void Start () {
	
		oldPosition = transform.position;	
		_camera		= cameraObject.GetComponent<Camera>();

	}
	
	// Update is called once per frame
	void Update () {



		if (Input.touchCount > 0) {
			
			Debug.Log ("In touch count ");
			int count  = Input.touchCount;
			for(int i = 0 ;i<count;i++)
			{

				Ray ray = _camera.ScreenPointToRay (Input.GetTouch(i).position);
				
				RaycastHit hit;
				
				if (Physics.Raycast (ray, out hit)) {
				
					if (hit.collider.tag == "MoveUp") {


						// Each finger on the button adds 0.1 per frame, so two fingers give 0.2;
						// no step starts once y reaches 84, though a step from 83.95 ends at
						// 84.05.
						if(Submarine.transform.position.y < 84)
						{	Submarine.transform.position = new Vector3(Submarine.transform.position.x, Submarine.transform.position.y + 0.1f, Submarine.transform.position.z);
						}




					}
					
				}
			}
		}



	}
}
