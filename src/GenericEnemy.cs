/*
 * Enemy that patrols between points on a NavMesh and becomes alert when its forward raycast hits a
 * player-tagged collider while the shadow is in view range. Once alert, it chases the kiddo or
 * flees from the shadow, depending on which character is active. Update reads the selected emotion
 * from MovePlayerTest on the target's parent, and an active FEAR emotion stops the enemy from
 * noticing. getDamage lowers hp; at zero or below the enemy spawns deathPrefab and destroys
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class GenericEnemy : MonoBehaviour
{
    public List<Transform> positionsTransform;

    List<Vector3> points = new List<Vector3>();

    public GameObject deathPrefab;

    /// <summary>
    /// Index of the current patrol point, only ever 0 or 1, so any points past the second are never
    /// visited.
    /// </summary>
    int actualDest = 0;

    public float defaultDamge = 10;

    public float defaultHp = 100;

    public float damageCoolDown = 0.5f;

    NavMeshAgent agent;

    Vector3 startPosition;

    Quaternion startRotation;

    public float multiplyBy = 5;

    bool isAlert = false;

    public float viewDistance = 5;

    public bool notMove = false;

    Transform target;
    Transform shadow;

    /// <summary>
    /// When true, patrol and sighting are skipped and only triggered() can raise the alert.
    /// </summary>
    public bool onTrigger = false;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();

        if(LevelManager.Instance != null)
        {
            target = LevelManager.Instance.kiddo;
            shadow = LevelManager.Instance.shadow;
        }

        populatePoints();

        // With notMove set or an empty list, no destination is set and the agent stays where it
        // is.
        if(points.Count > 0)
            agent.destination = points[0];

        
    }

    private void Update()
    {
        if (!onTrigger)
        {
            Emotions currentEmotion = target.parent.gameObject.GetComponent<MovePlayerTest>().getSelectedEmotion();
            bool emotionActive = target.parent.gameObject.GetComponent<MovePlayerTest>().getIsEmotionActive();
            if (!isAlert)
            {
                // Arriving within 1 unit swaps the agent to the other patrol point.
                if (Vector3.Distance(transform.position, agent.destination) <= 1)
                {
                    goNextDest();
                }

                //vedo adam?
                if (Vector3.Distance(transform.position, shadow.position) < viewDistance)
                {
                    // The shadow must be within viewDistance, and the ray straight ahead from the
                    // pivot must first hit a player-tagged collider.
                    RaycastHit hit;

                    if (Physics.Raycast(transform.position, transform.forward, out hit))
                    {
                        //check shadow collider
                        if (hit.collider.CompareTag(GlobalConstants.PLAYER))
                        {
                            // Alerts unless fear is both selected and active, so fear that is
                            // selected but inactive still alerts.
                            if (!emotionActive || currentEmotion != Emotions.FEAR)
                            {
                                isAlert = true;
                            }
                        }

                    }

                }
            }
        }

        // isAlert is only ever set true in this class, so the chase or flee lasts for the enemy's
        // lifetime.
        if (isAlert)
        {   
            //playshadow?
            if (!LevelManager.Instance.isKiddoActive)
            {
                // While the shadow is active, the enemy only reacts within 3.5 units by fleeing,
                // and otherwise keeps its last destination.
                if (Vector3.Distance(transform.position, shadow.position) < 3.5f)
                {
                    RunFrom();
                }
                    
            }
            else
            {
                // While the kiddo is active, the destination is moved to it every frame.
                agent.destination = target.position;
            }
        }
        
    }

    public void triggered()
    {
        isAlert = true;
    }

    /// <summary>
    /// There is no lower bound, and negative hp still counts as death.
    /// </summary>
    public void getDamage(float dmg)
    {
        defaultHp -= dmg;
        checkForDeath();
    }

    void checkForDeath()
    {
        if(defaultHp <= 0)
            die();
    }

    void die()
    {
        Instantiate(deathPrefab, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }

    void populatePoints()
    {
        // notMove leaves points empty.
        if (notMove)
        {
            return;
        }
        else
        {
            foreach (Transform t in positionsTransform)
            {
                points.Add(t.position);
            }
        }
    }
    
    void goNextDest()
    {
        // Alternates 0, 1, 0; with a single point the index stays 0 and the destination is
        // unchanged.
        if (actualDest == 0)
        {
            if (points.Count > 1)
            {
                agent.destination = points[1];
                actualDest = 1;
            }
            //go back
        }
        else if (actualDest == 1)
        {
            if (points.Count > 0)
            {
                agent.destination = points[0];
                actualDest = 0;
            }
            //go back
        }
    }

    void RunFrom()
    {
        // The transform is turned away from the shadow only to find a point ahead, then restored,
        // so the visible pose does not change.
        startPosition = transform.position;
        startRotation = transform.rotation;

        transform.rotation = Quaternion.LookRotation(transform.position - shadow.position);

        // The point lies 1 to multiplyBy units along the away direction, 1 to 5 by default.
        var newPos = transform.position + transform.forward * Random.Range(1.0f, multiplyBy);

        NavMeshHit hit;

        // Snaps that point to the nearest NavMesh position in the Walkable area within 5 units.
        NavMesh.SamplePosition(newPos, out hit, 5f, 1 << NavMesh.GetAreaFromName("Walkable"));
        
        transform.position = startPosition;

        transform.rotation = startRotation;

        agent.destination = hit.position;
    }

}
