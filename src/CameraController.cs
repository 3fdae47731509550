/*
 * Turns the camera toward a base rotation whose yaw swings up to 20 degrees either way with
 * horizontal axis input.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Vector3 initialRotation;

    private void Update()
    {
        float rotationSpeed = Input.GetAxis("DX_Horizontal");

        // Slerp by deltaTime covers only part of the gap each frame, so the turn eases in; an axis
        // value of 0.5 aims 10 degrees past the base yaw.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(initialRotation.x, initialRotation.y + (rotationSpeed * 20), initialRotation.z)), Time.deltaTime);
    }
}
