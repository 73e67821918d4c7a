/*
 * Turns the missile gun from touch drags on the right three quarters of the screen while the game
 * is running, easing both angles with SmoothDamp. A lone touch while the selected UI object is
 * named Slider is skipped. Unlike SmoothRotationScript, the smoothed pitch is applied with its
 * sign flipped, so the same drag tilts the gun the other way.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SmoothRotationScript2 : MonoBehaviour {

		public float speed = 0.18f;
		public float speed_zoomed = 0.06f;
		public float smoothTime = 0.3f;
		public float minRotY = -30f;
		public float maxRoty = 30f;
		public float minRotx = -30f;
		public float maxRotx = 30f;

		public float rotx;
		private float roty;
		private float xSmooth;
		private float ySmooth;
		private float xVelocity;
		private float yVelocity;
		/// <summary>
		/// Captured at creation, so the left-quarter cutoff uses the screen width at that moment.
		/// </summary>
		private float w =	Screen.width;
		private float h =	Screen.height;
		public Camera FrontViewCamera;
		public GameObject MissileGun;
		private bool isZoomed;
		Ray ray;
		RaycastHit hit;


		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
				if (Input.touchCount > 0 && !Constants.isGamePaused && !Constants.IsLevelCompleted && !Constants.isGameOver) {
						EventSystem current = EventSystem.current;
						if (Input.touchCount == 1 && current != null && current.currentSelectedGameObject != null && current.currentSelectedGameObject.name == "Slider") {
								Debug.Log ("name is " + current.currentSelectedGameObject.name);
						}else {
								for (int i=0; i<Input.touchCount; i++) {
										if (Input.GetTouch (i).position.x >( w/4f)) {
												Touch touch = Input.GetTouch (i);
												ray = FrontViewCamera.ScreenPointToRay (touch.position);
												if (Constants.isGameZoom) {
														// Zoomed drags use 0.06 instead of 0.18 degrees per
														// pixel; for example, a 50-pixel swipe gives 3
														// degrees rather than 9.
														rotx -= touch.deltaPosition.x * speed_zoomed;
														roty -= touch.deltaPosition.y * speed_zoomed;
												} else {
														rotx -= touch.deltaPosition.x * speed;
														roty -= touch.deltaPosition.y * speed;
												}
												// Pitch is clamped to minRotY to maxRoty after every
												// touch, so two touches together still cannot push
												// it past 30 either way; yaw is not clamped.
												roty = Mathf.Clamp (roty, minRotY, maxRoty);
										}
								}
								Debug.Log ("rotx " + rotx);
								xSmooth = Mathf.SmoothDamp (xSmooth, rotx, ref xVelocity, smoothTime);
								ySmooth = Mathf.SmoothDamp (ySmooth, roty, ref yVelocity, smoothTime);
								// Negating ySmooth here is what inverts the vertical control
								// relative to SmoothRotationScript.
								MissileGun.transform.localEulerAngles = new Vector3 (-ySmooth, -xSmooth, 0);
						}
				}
		}
}
