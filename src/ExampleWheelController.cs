/*
 * Spins a Rigidbody wheel about its local x axis with the up and down arrows, and passes its spin
 * rate to a material's motion amount.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;
    Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raises the angular velocity cap so torque can spin the wheel much faster.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // ForceMode.Acceleration ignores mass, and up wins when both keys are held.
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0, 0), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0, 0), ForceMode.Acceleration);
        }

        // Spin of -10 rad/s on x gives 0.1, and the clamp below limits the result to ±0.25.
        var angularAmount = -m_Rigidbody.angularVelocity.x / 100f;

        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(angularAmount, -0.25f, 0.25f));
        }
    }

    static class Uniforms
    {
        /// <summary>
        /// The property ID is looked up once and cached instead of being hashed from the name every
        /// frame.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
