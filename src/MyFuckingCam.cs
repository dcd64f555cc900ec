using UnityEngine;

public class MyFuckingCam : MonoBehaviour {

    // Smoothly follows the specified target
    [SerializeField]
    private Transform target;

    // Damping factor for camera rotations
    [SerializeField]
    private float rotationDamping;

    // Damping factor for height transitions
    [SerializeField]
    private float heightDamping;

    // Distance from target
    [SerializeField]
    private float distance = 10.0f;

    // Height at which to place camera.
    [SerializeField]
    private float height = 5.0f;

    // Use this for initialization
    void Start () {

    }

    /// <summary>
    /// Runs in LateUpdate so the target has already moved this frame before the camera follows.
    /// </summary>
    void LateUpdate()
    {
        // Early out if there is no target
        if (!target)
        {
            // The camera stays still until easy.me.iam exists. Once taken, the target is kept.
            if(easy.me.iam != null)
            {
                target = easy.me.iam.transform;
            }
            // Following starts on the frame after the target is assigned.
            return;
        }

        // Get objective heading and current heading
        float yawWant = target.eulerAngles.y;
        float heightWant = target.position.y + height;

        float yawCurrent = transform.eulerAngles.y;
        float heightCurrent = transform.position.y;

        // Dampen the yaw around the y axis
        yawCurrent = Mathf.LerpAngle(yawCurrent, yawWant, rotationDamping * Time.deltaTime);

        // Dampen the height
        heightCurrent = Mathf.Lerp(heightCurrent, heightWant, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, yawCurrent, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Only the smoothed yaw is used, so the target's pitch and roll never tilt the camera. At
        // yaw 90 and distance 10 the camera sits 10 units toward -x of the target.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, heightCurrent, transform.position.z);

        // Always look at target
        transform.LookAt(target);
    }


}
