/*
 * Sends the object to random targets with iTween and destroys it once it is more than 100 units
 * from the PlayerPlane object and over 15 seconds have passed. The first FixedUpdate starts a
 * 30-second move whose oncomplete is ChangeDirection. That method starts a 15-second move and
 * clears DefinePosition, so the next FixedUpdate starts another 30-second move.
 */
using UnityEngine;

public class BlackFishMovement : MonoBehaviour {

	private float moveSpeed = 10.0f;

	private float timing;

	private Vector3 target;

	private bool DefinePosition;

	private bool ObjectDestroyMsgSent;

	private GameObject Player;

	// Use this for initialization
	void Start ()
	{
		DefinePosition = false;
		ObjectDestroyMsgSent = false;
		timing = 0f;
		Player = GameObject.Find("PlayerPlane");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void FixedUpdate()
	{
		// In FixedUpdate, Time.deltaTime is the fixed step, so timing counts seconds since Start.
		timing += Time.deltaTime;
		if (!DefinePosition)
		{
			DefinePosition = true;
			// With int arguments Random.Range leaves out the upper bound: x falls in -100 to 99
			// and z in 0 to 358.
			target = new Vector3(Random.Range(-100, 100), 0, Random.Range(0, 359));
			transform.LookAt(target);
			iTween.MoveTo(this.gameObject, iTween.Hash("position", target, "easetype", iTween.EaseType.easeInOutSine, "time", 30.0f, "oncomplete", "ChangeDirection"));
		}
		float distance = Vector3.Distance(Player.transform.position, this.gameObject.transform.position);
		if (distance > 100f && ObjectDestroyMsgSent == false && timing > 15f)
		{
			// The flag keeps Destroy from being requested again on later steps before the object
			// is gone.
			ObjectDestroyMsgSent = true;
			DestroyObject();
		}
    }

    void ChangeDirection ()
    {
        target = new Vector3(Random.Range(-359, 359), Random.Range(-359, 359), 0);
        transform.LookAt(target);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", target, "easetype", iTween.EaseType.easeInOutSine, "time", 15.0f));
		DefinePosition = false;
    }

	void DestroyObject() {
		Destroy(this.gameObject);
	}
}
