/*
 * Makes a menu-scene zombie chase a target with a NavMeshAgent and switch to an attack animation
 * when close. Each frame Update re-aims the agent at player and measures the flat distance to it.
 * Within attackDistance it stops the agent, faces the target and sets RunAttack1; otherwise it
 * clears RunAttack1 and restores runSpeed.
 */
using UnityEngine;
using UnityEngine.AI;

public class MenuZombie : MonoBehaviour
{
    NavMeshAgent agent;
    Animator animator;
    public GameObject player;
    public float runSpeed = 4f;
    public float attackDistance = 5f;
    


    public static bool handAttack = false;
    /// <summary>
    /// Only ever set to true in this class; nothing here clears it.
    /// </summary>
    public static bool bitAttack;

    public enum AIBehaviour
    {
        runMenu
    }
    public enum RunBahavior
    {
        Run1
    }
    public RunBahavior runbahaviour;
    public AIBehaviour aiBahaviour;
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();

    }


    void Update()
    {
        if (aiBahaviour == AIBehaviour.runMenu)
        {
            agent.SetDestination(player.transform.position);
            
                if (runbahaviour == RunBahavior.Run1)
                {
                    animator.SetBool("Run1", true);
                    float distance = CalculateDistanceToPlayer(player);
                    if (distance <= attackDistance)
                    {
                        animator.SetBool("RunAttack1", true);
                        // Speed 0 holds the zombie in place while the destination is still updated
                        // every frame.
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
            }
        
    }

    /// <summary>
    /// Measures distance on the ground plane only and ignores height. Example: zombie at (0,0,0)
    /// and player at (3,10,4) gives sqrt(9+16) = 5, which meets the default attackDistance of 5 and
    /// starts the attack.
    /// </summary>
    float CalculateDistanceToPlayer(GameObject player)
    {
        Vector3 zombiePos = transform.position;
        Vector3 playerPos = player.transform.position;
        float distanceX = Mathf.Abs(zombiePos.x - playerPos.x);
        float distanceZ = Mathf.Abs(zombiePos.z - playerPos.z);
        float distance = Mathf.Sqrt(Mathf.Pow(distanceX, 2) + Mathf.Pow(distanceZ, 2));
        return distance;
    }

}
