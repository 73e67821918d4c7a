using UnityEngine;

public class RadarRotationScript1 : MonoBehaviour {
		// Use this for initialization
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
				if (!Constants.isGamePaused && !Constants.IsLevelCompleted && !Constants.isGameOver) {

						// Changes the local Y Euler angle directly, 3 degrees per frame, only
						// while play is live.
						Vector3 tempAngle = transform.localEulerAngles;
						tempAngle.y -= 3;
						transform.localEulerAngles = tempAngle;
				}
		}
}
