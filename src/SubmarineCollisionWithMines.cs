/*
 * Handles the submarine hitting a mine or one of five tagged boat types. Both cases slow time to a
 * tenth, spawn three explosions just off the contact point, message the Broadcaster and
 * SoundManager objects, and destroy what was hit. ResetTime then zeroes player health and restores
 * normal time after 0.2 seconds. WaitForSeconds counts scaled time, so at scale 0.1 this lasts
 * about 2 real seconds.
 */
using UnityEngine;
using System.Collections;

public class SubmarineCollisionWithMines : MonoBehaviour {
		public GameObject explosion;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
	
		}
		void OnCollisionEnter(Collision collision) {
				// The first contact supplies both the point and its surface normal; each explosion
				// appears 5 units out along that normal.
				ContactPoint contact = collision.contacts[0];
				if (collision.collider.tag =="mine") {
						Time.timeScale = 0.1f;
						GameObject explosion_cloned = Instantiate(explosion,contact.point + contact.normal *5f,Quaternion.identity) as GameObject;
						GameObject explosion_cloned1 = Instantiate(explosion,contact.point + contact.normal *5f,Quaternion.identity) as GameObject;
						GameObject explosion_cloned2 = Instantiate(explosion,contact.point + contact.normal *5f,Quaternion.identity) as GameObject;
						StartCoroutine(ResetTime());
						// Objects named Broadcaster and SoundManager must exist in the scene; both
						// kinds of hit send the same MineHitCollision message.
						GameObject.Find ("Broadcaster").SendMessage ("MineHitCollision");
						GameObject.Find ("SoundManager").SendMessage ("Play_Blast_Sound");
						// Each explosion is removed after 5 seconds.
						Destroy(explosion_cloned,5f);
						Destroy(explosion_cloned1,5f);
						Destroy(explosion_cloned2,5f);
						Destroy(collision.collider.gameObject);
				}

				if (collision.collider.tag =="FishingBoat" || collision.collider.tag =="NavyShip" || collision.collider.tag =="RescueBoat" ||
				   collision.collider.tag =="WoodenBoat" ||  collision.collider.tag =="Yacht") {
						Time.timeScale = 0.1f;
						GameObject explosion_cloned = Instantiate(explosion,contact.point + contact.normal *5f,Quaternion.identity) as GameObject;
						GameObject explosion_cloned1 = Instantiate(explosion,contact.point + contact.normal *5f,Quaternion.identity) as GameObject;
						GameObject explosion_cloned2 = Instantiate(explosion,contact.point + contact.normal *5f,Quaternion.identity) as GameObject;
						StartCoroutine(ResetTime());
						GameObject.Find ("Broadcaster").SendMessage ("MineHitCollision");
						GameObject.Find ("SoundManager").SendMessage ("Play_Blast_Sound");
						Destroy(explosion_cloned,5f);
						Destroy(explosion_cloned1,5f);
						Destroy(explosion_cloned2,5f);
						Destroy(collision.collider.gameObject);
				}

				
				 
				
		}

		IEnumerator ResetTime()
		{
				// Health is zeroed at once, before the wait, so it is already zero while time is
				// still slowed.
				Constants.playerHealth= 0;
				yield return new WaitForSeconds(0.2f);
				Time.timeScale = 1f;
		}
}
