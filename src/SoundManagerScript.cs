/*
 * Starts the attached AudioSource's own clip at Start and gives one method per effect that plays
 * its clip as a one-shot on the same source, layered over it. Every effect is gated by isMusic,
 * which Start sets true.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {
		public AudioClip BlastSound;
		public AudioClip LightningSound;
		public AudioClip LevelComplete;
		public AudioClip LevelFail;
		public AudioClip WaterBubbles;
		public AudioClip MissileLaunch;
		public AudioClip MachineGunFiring;
	
		private bool isSound = true;
		private bool isMusic = true;
		
		// Use this for initialization
		void Start () {

				isMusic = true; 
				isSound = true; 
				// audio is the legacy shortcut to the attached AudioSource, so one must be on the
				// same object.
				audio.Play ();
		}
		
		// Update is called once per frame
		void Update () {
	
		}

		public void Play_Blast_Sound(){
				if (isMusic) {
					audio.PlayOneShot (BlastSound);
				}
		}

		public void Play_LevelCompleteSound(){
				if (isMusic) {
						audio.PlayOneShot (LevelComplete);
				}
		}

		public void Play_LevelFailSound(){
				if (isMusic) {
						audio.PlayOneShot (LevelFail);
				}
		}

		public void Water_Bubbles(){
				if (isMusic) {
						audio.PlayOneShot (WaterBubbles);
				}
		}

		public void Missile_Launch(){
				if (isMusic) {
						audio.PlayOneShot (MissileLaunch);
				}
		}
		public void Machine_Gun_Firing(){
				if (isMusic) {
						audio.PlayOneShot (MachineGunFiring);
				}
		}
}
