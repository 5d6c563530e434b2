/*
 * Steers one enemy with a NavMeshAgent and drives its Animator each frame according to
 * aiBahaviour. Walk and Run chase player1. Once the horizontal distance to player falls within
 * attackDistance, they stop the agent, face the player, set an attack animation and raise a static
 * attack flag. SearchLook wanders, at random or along waypoints, until a view-cone and
 * line-of-sight check or a trigger contact sets isAware; after that it chases and attacks the same
 * way. The chase target player1 is assigned from outside, while distance, facing and sight use
 * player, found by tag in Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieAI : MonoBehaviour
{
    //Variables
    public GameObject player;

    
   
    public enum WanderType { random, waypoint };
    public enum AIBehaviour { Walk, Run, SearchLook };
    public enum RunBahavior { Run1, Run2, Run3 };
    public enum WalkBahaviour { Walk1, Walk2, Walk3 };
    /// <summary>
    /// Static, so one flag is shared by all zombies; attacks set them true and nothing in this
    /// class sets them back. Walk1, Walk3 and Run2 raise handAttack, Walk2, Run1 and Run3 raise
    /// bitAttack, and SearchLook raises neither.
    /// </summary>
    public static bool handAttack = false;
    public static bool bitAttack = false;
    
    public WanderType wanderType;
    public AIBehaviour aiBahaviour;
    public WalkBahaviour walkBahaviour;
    public RunBahavior runbahaviour;
    /// <summary>
    /// Full cone width in degrees; searchForPlayer compares against half, so 120 means 60 degrees
    /// either side of forward.
    /// </summary>
    public float fov = 120f;
    /// <summary>
    /// Used both as the radius of the random offset and as the farthest distance the NavMesh is
    /// searched for a nearby point.
    /// </summary>
    public float wanderRadius = 7f;
    public float viewDistance = 10f;
    public float runSpeed = 4f;
    public float walkSpeed = 2f;
    /// <summary>
    /// Compared with the distance on the X-Z plane only, so height differences never keep a zombie
    /// from attacking.
    /// </summary>
    public float attackDistance = 5f;
    public Transform player1;

    public Transform[] waypoint;

    Vector3 wanderPoint;

    /// <summary>
    /// Only SearchLook reads it, and nothing here clears it once set, so a zombie that has noticed
    /// the player keeps chasing.
    /// </summary>
    bool isAware;

    NavMeshAgent agent;
    private int wayPointIndex;

    private Animator animator;
 
   

   

    void Start()
    {
        // FindWithTag returns null when no active object has the tag, and then the distance check
        // in Update throws.
        player = GameObject.FindWithTag("Player");
        agent = GetComponent<NavMeshAgent>();
        // The first wander target is chosen once here; Wander replaces it each time the zombie
        // gets within 2 units.
        wanderPoint = randomWanderPoint();

        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (aiBahaviour == AIBehaviour.Walk)
        {
            agent.enabled = true;
            agent.destination = player1.position;
            if (walkBahaviour == WalkBahaviour.Walk1)
            {
               

                // These strings must match the Animator's parameter names; the movement bools are
                // set true every frame and never cleared here.
                animator.SetBool("Walk1", true);

                float distance = CalculateDistanceToPlayer(player);

                // With attackDistance 5, a zombie at (0, 0, 0) and a player at (3, 10, 4) are 5
                // apart on the ground plane, so this counts as in range.
                if (distance <= attackDistance)
                {
                    animator.SetBool("WalkAttack1", true);
                    // Speed zero halts the agent while it keeps its destination, and the else
                    // branch restores the speed as soon as the player leaves range. LookAt turns
                    // the whole body, so it also tilts when the player stands higher or lower.
                    agent.speed = 0f;
                    transform.LookAt(player.transform);
                    handAttack = true;
                }
                else
                {
                    animator.SetBool("WalkAttack1", false);
                    agent.speed = walkSpeed;
                }
            }
            else if (walkBahaviour == WalkBahaviour.Walk2)
            {
                animator.SetBool("Walk2", true);

                float distance = CalculateDistanceToPlayer(player);

                if (distance <= attackDistance)
                {
                    animator.SetBool("WalkAttack2", true);
                    agent.speed = 0f;
                    transform.LookAt(player.transform);
                    bitAttack = true;
                }
                else
                {
                    animator.SetBool("WalkAttack2", false);
                    agent.speed = walkSpeed;
                }
            }
            else if (walkBahaviour == WalkBahaviour.Walk3)
            {
                animator.SetBool("Walk3", true);

                float distance = CalculateDistanceToPlayer(player);

                if (distance <= attackDistance)
                {
                    animator.SetBool("WalkAttack3", true);
                    agent.speed = 0f;
                    transform.LookAt(player.transform);
                    handAttack = true;
                }
                else
                {
                    animator.SetBool("WalkAttack3", false);
                    agent.speed = walkSpeed;
                }
            }
        }

        else if (aiBahaviour == AIBehaviour.Run)
        {
            
            agent.destination = player1.position;
            if (runbahaviour == RunBahavior.Run1)
            {
              

                animator.SetBool("Run1", true);

                float distance = CalculateDistanceToPlayer(player);

                if (distance <= attackDistance)
                {
                    animator.SetBool("RunAttack1", true);
                    agent.speed = 0f;
                    transform.LookAt(player.transform);
                    bitAttack = true;
                }
                else
                {
                    animator.SetBool("RunAttack1", false);
                    agent.speed = runSpeed;
                }
            }
            else if (runbahaviour == RunBahavior.Run2)
            {
                animator.SetBool("Run2", true);

                float distance = CalculateDistanceToPlayer(player);

                if (distance <= attackDistance)
                {
                    animator.SetBool("RunAttack2", true);
                    agent.speed = 0f;
                    transform.LookAt(player.transform);
                    handAttack = true;
                }
                else
                {
                    animator.SetBool("RunAttack2", false);
                    agent.speed = runSpeed;
                }
            }
            else if (runbahaviour == RunBahavior.Run3)
            {
                animator.SetBool("Run3", true);

                float distance = CalculateDistanceToPlayer(player);

                if (distance <= attackDistance)
                {
                    animator.SetBool("RunAttack3", true);
                    agent.speed = 0f;
                    transform.LookAt(player.transform);
                    bitAttack = true;
                }
                else
                {
                    animator.SetBool("RunAttack3", false);
                    agent.speed = runSpeed;
                }
            }

        }
      
        else if (aiBahaviour == AIBehaviour.SearchLook)
        {
            if (isAware)
            {
                agent.destination = player1.position;

                float distance = CalculateDistanceToPlayer(player);

                agent.speed = runSpeed;
                animator.SetBool("SearchRun", true);
                if (distance <= attackDistance)
                {
                    animator.SetBool("SearchAttack", true);
                    agent.speed = 0f;
                    transform.LookAt(player.transform);
                }
                else
                {
                    animator.SetBool("SearchAttack", false);
                    agent.speed = runSpeed;
                }
            }
            else
            {
                // If searchForPlayer sets isAware, Wander still runs for this frame and the chase
                // starts on the next one.
                searchForPlayer();
                Wander();
                agent.speed = walkSpeed;
                animator.SetBool("SearchWalk", true);
            }
        }
       
       
        
    }

    public void searchForPlayer()
    {
        // InverseTransformPoint puts the player in the zombie's local space, so the angle is
        // measured from its facing; with fov 120, a player 70 degrees off to the side is not seen.
        if (Vector3.Angle(Vector3.forward, transform.InverseTransformPoint(player.transform.position)) < fov / 2f)
        {
            // This range uses full 3D distance, unlike the attack test.
            if (Vector3.Distance(player.transform.position, transform.position) < viewDistance)
            {
                RaycastHit hit;
                // Every layer is tested. The first collider hit must be the player, so anything in
                // between blocks sight.
                if (Physics.Linecast(transform.position, player.transform.position, out hit, Physics.AllLayers))
                {
                    if (hit.transform.CompareTag("Player"))
                    {
                        onAware();
                    }
                }
            }
        }
    }

    public void onAware()
    {
        isAware = true;
    }

    /// <summary>
    /// Touching the player through a trigger sets awareness regardless of the view cone or any
    /// obstacles.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            onAware();
        }
    }

    /// <summary>
    /// Returns a point on the NavMesh near a random spot within wanderRadius of the zombie, keeping
    /// the zombie's own height rather than the mesh height.
    /// </summary>
    public Vector3 randomWanderPoint()
    {

        Vector3 randomPoint = (Random.insideUnitSphere * wanderRadius) + transform.position;
        NavMeshHit navHit;
        NavMesh.SamplePosition(randomPoint, out navHit, wanderRadius, NavMesh.AllAreas);
        return new Vector3(navHit.position.x, transform.position.y, navHit.position.z);
    }

    public void Wander()
    {
        if (wanderType == WanderType.random)
        {
            // Within 2 units a new point is picked, but the agent only receives it as its
            // destination on the next frame.
            if (Vector3.Distance(transform.position, wanderPoint) < 2)
            {
                wanderPoint = randomWanderPoint();
            }
            else
            {
                agent.SetDestination(wanderPoint);
            }
        }
        else
        {
            if (waypoint.Length >= 2)
            {
                if (Vector3.Distance(waypoint[wayPointIndex].position, transform.position) < 2)
                {
                    // After the last waypoint the index wraps to 0, so with three waypoints the
                    // order is 0, 1, 2, 0, 1 and so on.
                    if (wayPointIndex == waypoint.Length - 1)
                    {
                        wayPointIndex = 0;
                    }
                    else
                    {

                        wayPointIndex++;
                    }
                }
                else
                {
                    agent.SetDestination(waypoint[wayPointIndex].position);
                }
            }
            else
           {
                // With fewer than two waypoints Wander sets no destination, and this warning
                // repeats on each frame the zombie stays unaware.
                Debug.LogWarning("please assige the more the 1 waypoint to AI:" + gameObject.name);
            }
        }
    }

    /// <summary>
    /// Ignores height: a zombie at (1, 5, 2) and a player at (4, 0, 6) give differences of 3 and 4
    /// and a distance of 5.
    /// </summary>
    private float CalculateDistanceToPlayer(GameObject player)
    {
        Vector3 zombiePosition = transform.position;

        Vector3 playerposition = player.transform.position;

        float differenceX = Mathf.Abs(zombiePosition.x - playerposition.x);

        float differenceZ = Mathf.Abs(zombiePosition.z - playerposition.z);

        float distance = Mathf.Sqrt(Mathf.Pow(differenceX, 2) + Mathf.Pow(differenceZ, 2));

        return distance;
    }
}
