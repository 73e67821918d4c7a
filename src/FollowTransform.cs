using UnityEngine;

/// <summary>
/// Copies the target's position, and optionally its forward, each frame.
/// </summary>
public class FollowTransform : MonoBehaviour {

    public Transform targetTransform;

    private Transform thisTransform;
	// Use this for initialization
	void Start ()
    {
	}

    public void SetTarget(Transform obj)
    {
        Debug.Log("Assigning Object");

        this.targetTransform =obj;
    }
	
    public bool faceForward;

	// Update is called once per frame
	void Update () {

        // thisTransform is never assigned in this class, so this block runs only if it is set from
        // outside.
        if (thisTransform != null)
        {

            thisTransform.position = targetTransform.position;

            if (faceForward)
            {
                thisTransform.forward = targetTransform.forward;
            }
        }

	    
	}
}
