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
        thisTransform = transform;
	}

    public void SetTarget(Transform obj)
    {
        Debug.Log("Assigning Object");

        this.targetTransform =obj;
    }
	
    public bool faceForward;

	// Update is called once per frame
	void Update () {

        // thisTransform is this object's own, set in Start.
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
