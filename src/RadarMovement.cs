using UnityEngine;

public class RadarMovement : MonoBehaviour {
		public bool anticlock;
		public bool backFan;
		public bool clock;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
				
				// Each flag adds its own per-frame turn, so several can run together.
				if (clock) {
						transform.Rotate (0, 0.4f, 0);
				}
				if (anticlock) {
						// Per-frame turns, so their speed depends on frame rate.
						transform.Rotate (0, -20, 0);
				}
				if (backFan) {
						transform.Rotate (20, 0, 0);
				}
	
		}
}
