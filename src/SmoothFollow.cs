using UnityEngine;

/// <summary>
/// Puts the camera at the target's position, keeps its own height, and faces the target.
/// </summary>
public class SmoothFollow : MonoBehaviour
{

    public Transform target;
    public float X;
    public float Y;
    public float distance = 10.0f;
    public float height = 5.0f;


    public void SetTarget(Transform target_)
    {
        target = target_;
        this.transform.position = target.position;
    }

    public float heightDamping = 2.0f;

    public float rotationDamping = 3.0f;

    void LateUpdate()
    {
        // Early out if we don't have a target

        if (!target)
        {
            return;
        }

        // wantedRotationAngle, wantedHeight and currentRotation are computed but not applied;
        // distance, height and the damping values have no effect.
        float wantedRotationAngle = target.eulerAngles.y+X;

        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // The camera sits at the target's x and z; only its own current y is kept.
        transform.position = target.position;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
