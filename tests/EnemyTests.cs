/*
 * Checks the enemy crawler against a player one unit along x: it chases only within a limited
 * distance, turns to face a close player, runs off and resumes the chase after a delay, and is
 * pushed back and removed by a weapon hit or on death.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : SceneTest
{
    readonly GameObject player;
    readonly EbnemyCrawler enemy;
    readonly NavMeshAgent agent;

    public EnemyTests()
    {
        PlayerManager manager = Add<PlayerManager>("Player", new Vector3(1, 0, 0));
        player = manager.player = manager.gameObject;
        enemy = Add<EbnemyCrawler>("Enemy", new Vector3(1, 0, 8));
        agent = enemy.gameObject.AddComponent<NavMeshAgent>();
        agent.stoppingDistance = 2;
        enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<Rigidbody>();
    }

    [Fact]
    public void EnemyChasesThePlayerWithinLookRadiusAndTurnsTowardItWhenClose()
    {
        // At 12 units the destination must stay at its default zero, so the chase range ends below
        // 12, while at 8 units the next check expects the chase.
        enemy.transform.position = new Vector3(1, 0, 12);
        Run(0.02f);
        AssertNear(Vector3.zero, agent.destination);
        enemy.transform.position = new Vector3(1, 0, 8);
        Run(0.02f);
        AssertNear(player.transform.position, agent.destination);
        // At 1.5 units the player lies along (0,0,-1.5) from the enemy, so facing it means a
        // forward of Vector3.back.
        enemy.transform.position = new Vector3(1, 0, 1.5f);
        Run(2);
        AssertNear(Vector3.back, enemy.transform.forward);
    }

    [Fact]
    public void EnemyRunsFromANearPlayerUntilChasePlayerResumesHalfASecondLater()
    {
        enemy.transform.position = new Vector3(7, 0, 0);
        Run(0.02f);
        enemy.RunFromPlayer();
        // Five units off: it neither chases nor runs.
        player.transform.position = new Vector3(2, 0, 0);
        Run(0.02f);
        AssertNear(new Vector3(1, 0, 0), agent.destination);
        // Two units from the player at (2,0,0), the enemy heads away to (4,0,0) plus (4,0,0) minus
        // (2,0,0), which is (6,0,0).
        enemy.transform.position = new Vector3(4, 0, 0);
        Run(0.02f);
        AssertNear(new Vector3(6, 0, 0), agent.destination);
        enemy.ChasePlayer();
        // 0.4 s after ChasePlayer the run still goes on; by 0.6 s the chase has taken over again.
        Run(0.4f);
        AssertNear(new Vector3(6, 0, 0), agent.destination);
        Run(0.2f);
        AssertNear(new Vector3(2, 0, 0), agent.destination);
    }

    [Fact]
    public void EnemyIsPushedBackAndRemovedByAWeaponHitOrWhenDead()
    {
        enemy.PushBackSpeed = 50;
        Run(0.02f);
        enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(Body("Sword", tag: "character_weapon")));
        // The enemy has not turned yet, so its forward is still +z and the push of 50 is expected
        // along -z.
        AssertNear(new Vector3(0, 0, -50), enemy.GetComponent<Rigidbody>().velocity);
        Run(0.1f);
        Assert.Equal(1, Count("Enemy"));
        Run(0.12f);
        Assert.Equal(0, Count("Enemy"));
        EbnemyCrawler dead = Add<EbnemyCrawler>("Enemy", new Vector3(50, 0, 0));
        Run(0.02f);
        dead.isdead = true;
        Run(0.02f);
        Assert.Equal(0, Count("Enemy"));
    }
}
