using UnityEngine;

public class Speed : MonoBehaviour {
		/// <summary>
		/// Public speed value, read by other scripts.
		/// </summary>
		public float speed = 0.05f;

		// Use this for initialization
		void Start () {
	
		}
}
