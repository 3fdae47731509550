// Stand-in for the Unity engine, which is not here: with no mesh baked, agents walk straight on.

namespace UnityEngine.AI;

public class NavMeshAgent : Component
{
    public float speed = 3.5f;

    Vector3? target;

    public Vector3 destination
    {
        get => target ?? transform.position;
        set => target = value;
    }

    void Update()
    {
        if (destination.Equals(transform.position))
            return;
        transform.rotation = Quaternion.LookRotation(destination - transform.position);
        transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }
}

public struct NavMeshHit
{
    public Vector3 position;
}

public static class NavMesh
{
    /// <summary>
    /// Always true at the source point; Unity returns false when no mesh lies within maxDistance.
    /// </summary>
    public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
    {
        hit = new NavMeshHit { position = sourcePosition };
        return true;
    }

    public static int GetAreaFromName(string areaName) => areaName == "Walkable" ? 0 : -1;
}
