using UnityEngine;

/// <summary>
/// T is constrained to MonoBehaviour, so it names a component type.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    // Awake runs before any Start, so Instance is ready for them.
    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
