using UnityEngine;

public class PinchZoomScript : MonoBehaviour {
		private Vector3 curDist;
		private Vector3 prevDist;
		private float touchDelta;
		private float speedTouch0;
		private float speedTouch1;
		private float varianceInDistances;
		private float minPinchSpeed;
		private float speed;

		// Use this for initialization
		void Start () {
				varianceInDistances = 1f; // Defines minimal threshold between previous distance and current one.
				minPinchSpeed = 1.5f; // Defines the minimum speed on the half of the fingers to do a "pinch"
				speed = 1f;
		}
	
		// Update is called once per frame
		void Update () {

				if (Input.touchCount == 2){
						if (Input.GetTouch(0).phase == TouchPhase.Moved){
								if (Input.GetTouch(1).phase == TouchPhase.Moved){
										// Calculate the distance between the two touches.
										curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
										// Where each finger was last frame: current position minus
										// that frame's deltaPosition.
										prevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition));
										// Negative when the fingers move closer (pinch), positive
										// when they spread.
										touchDelta = curDist.magnitude - prevDist.magnitude;
										// Speed of each fingers
										speedTouch0 = Input.GetTouch(0).deltaPosition.magnitude/Input.GetTouch(0).deltaTime;
										// Pixels per second; a touch with zero deltaTime gives
										// infinity or NaN here.
										speedTouch1 = Input.GetTouch(1).deltaPosition.magnitude/Input.GetTouch(1).deltaTime;

										// If the camera is always below the maximum amount (zoom out too much) 
										// and a "Pinch" is detected (making distance between touch points smaller) 
										// and speed of each fingers is up to the set minimum
										if (Camera.main.fieldOfView < 70f && touchDelta + varianceInDistances <= 1 && speedTouch0 > minPinchSpeed && speedTouch1 > minPinchSpeed){
					
												Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView + 1f * speed, 15, 90);
												Debug.Log(Camera.main.fieldOfView);

										}
				
										// If the camera is always above the minimum amount (zoom in too much) 
										// and a "Spread" is detected (making distance between touch points bigger) 
										// and speed of each fingers is up to the set minimum
										if (Camera.main.fieldOfView > 45f && touchDelta + varianceInDistances > 1 && speedTouch0 > minPinchSpeed && speedTouch1 > minPinchSpeed){

												Debug.Log(Camera.main.fieldOfView);
												Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView - 1f * speed, 15, 90);


										}
								}
						}
				}
		}
}
