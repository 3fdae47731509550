/*
 * Pushable block: while the player is inside its trigger, it listens to the level manager's
 * interaction event and shows the interaction prompt. Each interaction slides it one unit away
 * from the side where a short raycast hits the object named Kiddo. playerCollider records the
 * player inside and blocks duplicate subscriptions, while isCoroutineExecuting keeps only one
 * slide running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InteractibleObject : MonoBehaviour
{
    Collider playerCollider;
    bool isCoroutineExecuting = false;
    private void OnTriggerEnter(Collider c)
    {
        // Requiring playerCollider to be null stops a second enter from adding pushCube twice.
        if (c.tag == GlobalConstants.PLAYER && playerCollider == null)
        {
            LevelManager.Instance.interaction += pushCube;

            LevelManager.Instance.onEnterInteractionArea();

            playerCollider = c;
            
        }
    }

    private void OnTriggerExit(Collider c)
    {
       // Only undoes a matching enter.
       if (c.tag == GlobalConstants.PLAYER && playerCollider != null)
        {
            LevelManager.Instance.interaction -= pushCube;

            LevelManager.Instance.onExitInteractionArea();

            playerCollider = null;
        }
    }

    private void pushCube()
    {
        // Rays start 0.25 below the pivot and reach 1 unit.
        var tempPos = this.transform.position + new Vector3(0, -0.25f, 0);

        RaycastHit hit;

        Vector3 dest = Vector3.zero;

        // Rays follow the block's local axes while dest is a world axis; they are checked forward,
        // right, back, left, and a later hit overrides an earlier one, so Kiddo in front gives
        // dest -Vector3.forward.
        if (Physics.Raycast(tempPos, transform.forward, out hit, 1))
        {
            if (hit.collider.name == "Kiddo")
            {
                dest = -Vector3.forward;
            }

        }

        if (Physics.Raycast(tempPos, transform.right, out hit, 1))
        {
            if (hit.collider.name == "Kiddo")
            {
                dest = -Vector3.right;
            }

        }

        if (Physics.Raycast(tempPos, -transform.forward, out hit, 1))
        {
            if (hit.collider.name == "Kiddo")
            {
                dest = Vector3.forward;
            }

        }

        if (Physics.Raycast(tempPos, - transform.right, out hit, 1))
        {
            if (hit.collider.name == "Kiddo")
            {
                dest = Vector3.right;
            }

        }

        // Presses during a slide are dropped, and if nothing named Kiddo is hit, dest stays zero
        // and the coroutine ends at once.
        if (!isCoroutineExecuting)
        {
            isCoroutineExecuting = true;
            StartCoroutine(moveCube(this.transform.position + dest));
        }
    }

    IEnumerator moveCube(Vector3 destination)
    {
        while (Vector3.Distance(this.transform.position, destination) > 0.1f)
        {
            // A factor of deltaTime*10 closes about a sixth of the gap per frame at 60 fps, and
            // the loop stops within 0.1 without snapping.
            this.transform.position = Vector3.Lerp(this.transform.position, destination, Time.deltaTime * 10f);
            yield return null;
        }

        isCoroutineExecuting = false;
    }
}
