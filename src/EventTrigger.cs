/*
 * Forwards a player-tagged collider entering this trigger to the level manager's map event.
 */
using UnityEngine;

public class EventTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag(GlobalConstants.PLAYER))
        {
            LevelManager.Instance.mapEventTrigger();
        }
    }
}
