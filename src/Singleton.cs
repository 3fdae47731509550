using UnityEngine;

/// <summary>
/// T is constrained to MonoBehaviour, so it names a component type.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
}
