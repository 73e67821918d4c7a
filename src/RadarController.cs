using UnityEngine;

public class RadarController : MonoBehaviour {

		public GameObject AircraftModel;
		public GameObject AircraftIdSprite;
		// Use this for initialization
		void Start () {
				// Overrides any Inspector value with the object named "planeId", which has to
				// exist in the scene.
				AircraftIdSprite = GameObject.Find ("planeId");
		}
	
		// Update is called once per frame
		void Update () {
				// Follows the aircraft on X and Z and keeps its own height.
				transform.position = new Vector3 (AircraftModel.transform.position.x,transform.position.y, AircraftModel.transform.position.z);
				// The aircraft's heading becomes the sprite's Z spin.
				AircraftIdSprite.transform.localEulerAngles = (new Vector3(0,0,AircraftModel.transform.eulerAngles.y));
		}
}
