/*
 * Keeps the camera behind and above a target after each frame's movement: its yaw and height ease
 * toward the target's, its position is rebuilt from the target's, and it then turns to face the
 * target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]
public class SmoothFollow : MonoBehaviour
{
    private void LateUpdate()
    {
        if (!target)
        {
            return;
        }

        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damping times frame time is the lerp fraction. For example, 3 × 0.02 s moves 6% of the
        // way to the target's yaw, and LerpAngle takes the shorter way across 0°/360°.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        // The height is set last, so only x and z come from the offset behind the target.
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);


        transform.LookAt(target);
    }

    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
}
