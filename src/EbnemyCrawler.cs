/*
 * The enemy chases the player through a NavMeshAgent while the player is within lookRadius. While
 * gotAnEP is set and the player is closer than EnemyDistanceRun, it flees instead. Other code
 * switches the mode: RunFromPlayer sets the flag at once, and ChasePlayer clears it half a second
 * later. A hit from a character_weapon collider pushes the enemy and destroys it after 0.2 s.
 * Setting isdead destroys it on the next Update.
 */
using System.Collections;
using System.Collections.Generic;
using CMF;
using UnityEngine;
using UnityEngine.AI;

public class EbnemyCrawler : MonoBehaviour
{
    public Transform target;
    NavMeshAgent agent;
    public float lookRadius = 10f;
    public float EnemyDistanceRun = 4f;
    Animator myAnim;
    public bool isdead;
    public float PushBackSpeed;
    public bool gotAnEP;

    // Start is called before the first frame update
    void Start()
    {
        // This needs PlayerManager.instance, which is set in Awake, and Awake runs before Start
        // for objects present when the scene loads.
        target = PlayerManager.instance.player.transform;
        agent = GetComponent<NavMeshAgent>();
        myAnim = GetComponent<Animator>();
        isdead = false;
        gotAnEP = false;
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(target.position, transform.position);

        if (!gotAnEP && distance <= lookRadius)
        {

            agent.SetDestination(target.position);

            // The agent halts at stoppingDistance, so from there the enemy turns toward the player
            // with FaceTarget.
            if (distance <= agent.stoppingDistance)
            {
                FaceTarget();
            }
        }
        if(gotAnEP && distance < EnemyDistanceRun)
        {
            // The destination mirrors the player through the enemy. With the enemy at (2,0,0) and
            // the player at the origin, the direction is (2,0,0) and the target is (4,0,0). It is
            // recomputed every frame while the player stays close.
            Vector3 directionToPlayer = transform.position - target.transform.position;
            Vector3 newPos = transform.position + directionToPlayer;
            agent.SetDestination(newPos);
        }

        if(isdead)
        {
            Destroy(this.gameObject);
        }
    }

    void FaceTarget()
    {
        Vector3 direction = (target.position - transform.position).normalized;
        Quaternion lookRotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.z));
        // The Slerp fraction is deltaTime times 5, about 0.083 at 60 fps, so each frame covers
        // that share of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 5f);
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, lookRadius);
    }


    void OnCollisionEnter(Collision collision)
    {     

        if (collision.collider.tag == "character_weapon")
        {
            // The force is along world -Z, whatever direction the hit came from.
            GetComponent<Rigidbody>().AddForce(Vector3.back * PushBackSpeed);
            Destroy(this.gameObject, 0.2f);
        }
    }

    public void RunFromPlayer()
    {
        gotAnEP = true;
    }

    public void ChasePlayer()
    {
        StartCoroutine(ChasePlayerPartTwo());
    }

    IEnumerator ChasePlayerPartTwo()
    {
        // Each ChasePlayer call starts its own delay, so overlapping calls each clear the flag
        // when their own wait ends.
        yield return new WaitForSeconds(0.5f);
        gotAnEP = false;


    }
}
