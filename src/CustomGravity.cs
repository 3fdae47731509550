/*
 * Replaces Unity's built-in gravity on this Rigidbody with a scaled pull along world up, applied
 * every physics step.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class CustomGravity : MonoBehaviour
{
    Rigidbody m_rb;

    public static float globalGravity = -9.81f;
    public float gravityScale = 1.0f;
    void OnEnable()
    {
        m_rb = GetComponent<Rigidbody>();
        // Built-in gravity is turned off so it does not add on top of the custom force.
        m_rb.useGravity = false;
    }

    private void FixedUpdate()
    {
        // globalGravity is static and shared by every instance; with scale 1 this is -9.81 on y,
        // and scale 2 doubles it.
        Vector3 gravity = globalGravity * gravityScale * Vector3.up;
        m_rb.AddForce(gravity, ForceMode.Acceleration);
    }
}
