/*
 * Turns the missile gun from touch drags on the right three quarters of the screen while the game
 * is running, easing the angles with SmoothDamp. A lone touch while the selected UI object is
 * named Slider is skipped, so dragging that slider does not turn the gun.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SmoothRotationScript : MonoBehaviour {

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
		/// The screen width is read when the component is created, so the w/4 boundary does not
		/// follow later resolution changes.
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
										// Zoomed mode runs at a third of normal speed: a 100-pixel
										// drag moves the target 6 degrees instead of 18.
										rotx -= touch.deltaPosition.x * speed_zoomed;
										roty -= touch.deltaPosition.y * speed_zoomed;
								} else {
										rotx -= touch.deltaPosition.x * speed;
										roty -= touch.deltaPosition.y * speed;
								}
								// Only pitch is clamped, and it is clamped after each touch; yaw
								// keeps accumulating without bounds.
								roty = Mathf.Clamp (roty, minRotY, maxRoty);
							}
						}
						Debug.Log ("rotx " + rotx);
						xSmooth = Mathf.SmoothDamp (xSmooth, rotx, ref xVelocity, smoothTime);
						ySmooth = Mathf.SmoothDamp (ySmooth, roty, ref yVelocity, smoothTime);
						// SmoothDamp keeps its velocity between frames, so the gun eases toward
						// the target over about smoothTime seconds; pitch goes on x and yaw is
						// negated.
						MissileGun.transform.localEulerAngles = new Vector3 (ySmooth, -xSmooth, 0);
					}
				}
		}
}
