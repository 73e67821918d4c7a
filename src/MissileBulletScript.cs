/*
 * On touching an object tagged Enemy, it resets the time scale, asks the SoundManager and
 * GameController objects for blast sound and camera effects, spawns the DestroyBlast prefab at the
 * enemy, and removes itself.
 */
using UnityEngine;

public class MissileBulletScript : MonoBehaviour {
	
	private Vector3 explosionPos;

	public GameObject DestroyBlast;
	public AudioClip BlastSound;
	public GameObject SoundManager;
	private float distance;
	private float Radius = 5.0f;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	void OnTriggerEnter(Collider collider)
	{
		
		if(collider.gameObject.tag == "Enemy")
		{
			// Restores normal game speed, undoing any slowdown in effect.
			Time.timeScale =1;
			
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			GameObject.Find("GameController").SendMessage("OnBlastCamera");
			explosionPos = collider.gameObject.transform.position;
						
			Instantiate(DestroyBlast,collider.gameObject.transform.position,transform.rotation);
			Destroy(gameObject);
		}
	}
	
	
}
