/*
 * Lowers the Submarine object while any touch rests on a collider tagged MoveDown, as seen through
 * the camera on cameraObject.
 */
using UnityEngine;

public class DownButtonControl : MonoBehaviour
{
	public GameObject cameraObject;
	
	private Vector3 oldPosition;
	
	private Camera _camera;
	private float dist;
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;
	public GameObject Submarine;

	
	public float radius = 3;
	
	private float fingerId = -1;
	
	public bool joystickEnabled = true;

    private Ray ray;
    private RaycastHit hit;
  
	void Start () {
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	
	void Update () {
		
		if (Input.touchCount>0){
			
					Debug.Log ("In touch count ");
			for (int count=Input.touchCount,i=0; i<count; i++)
			{
				Ray ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
			
				RaycastHit hit;
				// Each touch over the button moves the submarine 0.1 units down per frame, so two
				// fingers double the rate. Motion stops once y is 23 or below; for example, 23.05
				// steps to 22.95 and then halts.
				if( Physics.Raycast(ray, out hit) && hit.collider.tag == "MoveDown" )
				{ 
					
					if(Submarine.transform.position.y > 23)
						{
						   
							Submarine.transform.position = new Vector3(Submarine.transform.position.x,Submarine.transform.position.y-0.1f, Submarine.transform.position.z);
					    }
				}
			}
		}
	}

}
