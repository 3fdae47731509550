/*
 * Each LateUpdate, pins this object to the active player's position plus an offset, with a fixed
 * world rotation.
 */
using UnityEngine;

public class StayOnPlayer : MonoBehaviour
{
    public Vector3 offset;
    public Vector3 offsetRotation;

    /// <summary>
    /// LateUpdate runs after the Update calls that move the player, so the follow uses this frame's
    /// position.
    /// </summary>
    private void LateUpdate()
    {
        if (LevelManager.Instance != null)
        {
            transform.rotation = Quaternion.Euler(offsetRotation);
            transform.position = LevelManager.Instance.getActivePlayer().position + offset;
        }
    }
}
