// Stand-in for the Unity engine, which is not here: vectors, rotations, colours and time.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => default;
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 right => new Vector3(1, 0, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 way = target - current;
        return way.magnitude <= maxDistanceDelta ? target : current + way.normalized * maxDistanceDelta;
    }
}

public struct Quaternion
{
    const float deg = MathF.PI / 180;

    N.Quaternion q;

    public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

    public static Quaternion Euler(Vector3 euler) => turn(euler.y * deg, euler.x * deg, euler.z * deg);

    public static Quaternion LookRotation(Vector3 forward)
    {
        Vector3 f = forward.normalized;
        return turn(MathF.Atan2(f.x, f.z), -MathF.Asin(f.y), 0);
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1)) };

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.q);
        return new Vector3(v.X, v.Y, v.Z);
    }

    static Quaternion turn(float yaw, float pitch, float roll) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(yaw, pitch, roll) };
}

public struct Color
{
    public float r, g, b;

    public Color(float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);
}

public static class Mathf
{
    /// <summary>
    /// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which does not.
    /// </summary>
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    static System.Random source = new System.Random();

    /// <summary>
    /// The result never equals max here, unlike Unity, whose float Range can return max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
}

public static class Time
{
    /// <summary>
    /// Every frame lasts exactly 0.02 s here; in Unity, deltaTime varies from frame to frame.
    /// </summary>
    public static float deltaTime => 0.02f;
    public static float time { get; internal set; }
}
