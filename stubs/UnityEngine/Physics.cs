// Stand-in for the Unity engine, which is not here: bodies, boxes and rays; the host reports triggers.
using System;

namespace UnityEngine;

public enum ForceMode
{
    Acceleration
}

public class Rigidbody : Component
{
    public bool useGravity = true;
    public Vector3 velocity, angularVelocity;
    public float maxAngularVelocity = 7;

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force * Time.deltaTime;

    public void AddRelativeTorque(Vector3 torque, ForceMode mode)
    {
        angularVelocity += transform.rotation * torque * Time.deltaTime;
        if (angularVelocity.magnitude > maxAngularVelocity)
            angularVelocity = angularVelocity.normalized * maxAngularVelocity;
    }

    void FixedUpdate()
    {
        if (useGravity)
            velocity.y -= 9.81f * Time.deltaTime;
        transform.position += velocity * Time.deltaTime;
    }
}

public class Collider : Component
{
}

// An axis-aligned box on its transform.
public class BoxCollider : Collider
{
    public Vector3 size = new Vector3(1, 1, 1);
}

public struct RaycastHit
{
    public Collider collider;
    public Vector3 point;
    public float distance;
}

public static class Physics
{
    // The nearest box the ray enters; a box that holds the origin is not hit.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
    {
        hitInfo = new RaycastHit { distance = maxDistance };
        Vector3 d = direction.normalized;
        foreach (var box in Object.FindObjectsOfType<BoxCollider>())
        {
            Vector3 low = box.transform.position - box.size / 2, high = low + box.size;
            float enter = float.NegativeInfinity, leave = hitInfo.distance;
            // A zero part of the direction gives infinities, which keep or rule out the box.
            foreach (var (o, v, lo, hi) in new[] { (origin.x, d.x, low.x, high.x), (origin.y, d.y, low.y, high.y), (origin.z, d.z, low.z, high.z) })
            {
                float a = (lo - o) / v, b = (hi - o) / v;
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
            }
            if (enter > 0 && enter < leave)
                hitInfo = new RaycastHit { collider = box, point = origin + d * enter, distance = enter };
        }
        return hitInfo.collider != null;
    }
}
