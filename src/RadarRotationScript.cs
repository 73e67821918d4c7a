using UnityEngine;

public class RadarRotationScript : MonoBehaviour {
		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {

				// Spins only during live play, 3 degrees per frame.
				if (!Constants.isGamePaused && !Constants.IsLevelCompleted && !Constants.isGameOver) {
						transform.Rotate (0, 0, -3);
				}
		}
}
