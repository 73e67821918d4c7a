using UnityEngine;

/// <summary>
/// Moves one unit forward per frame and snaps back to the last free position while touching
/// something.
/// </summary>
public class CollisionScript : MonoBehaviour
{

    int touching;
    Vector3 lastPosition;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The position is saved only while not colliding, so the snap-back target is the last
        // position before contact.
        if (touching == 0)
            lastPosition = transform.position;
        else
            transform.position = lastPosition;

        transform.Translate(Vector3.forward);
        print(lastPosition);
	}

    void OnCollisionEnter(Collision collision)
    {
        touching++;
      
        foreach (ContactPoint contact in collision.contacts)
        {
        }
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        // Snap-back lasts while any collider is still touched.
        if (touching > 0)
            touching--;
    }
}
