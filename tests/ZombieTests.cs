/*
 * Tests zombie behaviour in a quiet level 1, where Play.Quiet removes the spawner and Play.Zombie
 * places a chosen prefab beside the player aimed at it, so each test decides exactly which zombies
 * exist. Away gives the straight-line distance to the player, which lets chase speed be read off
 * in units per second. Searchers get walkSpeed 0 so they stay where placed while their sight,
 * touch and hearing are tested.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class ZombieTests
{
    static float Away(ZombieAI zombie)
    {
        // The player is found by name on every call, so the distance follows the player when a
        // test moves it.
        return Vector3.Distance(zombie.transform.position, GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void WalkersAndRunnersChaseAtTheirSpeedAndAttackWithinReach()
    {
        Play.Quiet(1);
        ZombieAI walker = Play.Zombie(0, new Vector3(20f, 0f, 0f));
        ZombieAI runner = Play.Zombie(1, new Vector3(0f, 0f, -20f));
        Animator runs = runner.GetComponent<Animator>();
        // In one second the walker closes from 20 to 18 and the runner from 20 to 16, so walkers
        // move at 2 and runners at 4 units per second.
        Play.Run("wait 1");
        Assert.Equal(18f, Away(walker), 3);
        Assert.Equal(16f, Away(runner), 3);

        // By four seconds the runner is in reach: it bites, its agent stops and it faces +z toward
        // the player, while the walker is not yet close enough for a hand attack.
        Play.Run("wait 3");
        Assert.True(runs.GetBool("Run1") && runs.GetBool("RunAttack1"));
        Assert.True(ZombieAI.bitAttack);
        Assert.Equal(0f, runner.GetComponent<NavMeshAgent>().speed);
        Assert.True((runner.transform.rotation * Vector3.forward).z > 0.99f);
        Assert.False(ZombieAI.handAttack);

        // The walker, at half the speed, is attacking by eight seconds and sets handAttack.
        Play.Run("wait 4");
        Assert.True(walker.GetComponent<Animator>().GetBool("WalkAttack1"));
        Assert.True(ZombieAI.handAttack);

        // Moving the player 30 units away ends the runner's attack within one step and restores
        // its agent speed to 4.
        GameObject.Find("Player").transform.position += new Vector3(0f, 0f, 30f);
        Play.Run("wait 0.02");
        Assert.False(runs.GetBool("RunAttack1"));
        Assert.Equal(4f, runner.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void SearchersWanderUntilTheySeeThePlayerThenChaseForGood()
    {
        Play.Quiet(1);
        // At identity rotation the searcher faces +z, away from the player 8 units behind it, so
        // it keeps the walking search animation.
        ZombieAI searcher = Play.Zombie(2, new Vector3(0f, 0f, 8f));
        searcher.walkSpeed = 0f;
        Animator looks = searcher.GetComponent<Animator>();
        Play.Run("wait 0.1");
        Assert.True(looks.GetBool("SearchWalk"));
        Assert.False(looks.GetBool("SearchRun"));

        // Turned to face the player but moved out to 12 units, it still does not notice.
        searcher.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        searcher.transform.position += new Vector3(0f, 0f, 4f);
        Play.Run("wait 0.1");
        Assert.False(looks.GetBool("SearchRun"));

        // Back at 8 units and facing the player, a collider between them on the line of sight
        // blocks the view.
        searcher.transform.position -= new Vector3(0f, 0f, 4f);
        GameObject wall = new GameObject("Wall");
        wall.AddComponent<Collider>().radius = 1f;
        wall.transform.position = GameObject.Find("Player").transform.position + new Vector3(0f, 0f, 3f);
        Play.Run("wait 0.1");
        Assert.False(looks.GetBool("SearchRun"));

        // With the wall gone it sees the player and runs; moving the player 40 units further does
        // not end the chase, which keeps agent speed 4.
        Object.Destroy(wall);
        Play.Run("wait 0.1");
        Assert.True(looks.GetBool("SearchRun"));
        GameObject.Find("Player").transform.position += new Vector3(0f, 0f, -40f);
        Play.Run("wait 0.1");
        Assert.True(looks.GetBool("SearchRun"));
        Assert.Equal(4f, searcher.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void ASearcherTouchedFromBehindChases()
    {
        Play.Quiet(1);
        // At 4 units the searcher notices the player even while facing away.
        ZombieAI searcher = Play.Zombie(2, new Vector3(0f, 0f, 4f));
        searcher.walkSpeed = 0f;
        Play.Run("wait 0.1");
        Assert.True(searcher.GetComponent<Animator>().GetBool("SearchRun"));
    }

    [Fact]
    public void PatrollingSearchersVisitWaypointsInTurnAndWarnWithFewerThanTwo()
    {
        Play.Quiet(1);
        ZombieAI searcher = Play.Zombie(2, new Vector3(30f, 0f, 0f));
        searcher.wanderType = ZombieAI.WanderType.waypoint;
        // An empty waypoint array prints a warning naming the zombie on the next step.
        searcher.waypoint = new Transform[0];
        Assert.Contains("warning: please assige the more the 1 waypoint to AI:Searcher(Clone)", Play.Run("wait 0.02"));

        Vector3 start = searcher.transform.position;
        // With waypoints 5 units either side along z, it heads to A, then B, then A again, getting
        // more than 1.5 units from its start each time.
        searcher.waypoint = new[] { new GameObject("A").transform, new GameObject("B").transform };
        searcher.waypoint[0].position = start + new Vector3(0f, 0f, 5f);
        searcher.waypoint[1].position = start + new Vector3(0f, 0f, -5f);
        Play.Run("wait 1");
        float first = searcher.transform.position.z - start.z;
        Play.Run("wait 3");
        float second = searcher.transform.position.z - start.z;
        Play.Run("wait 3");
        float third = searcher.transform.position.z - start.z;
        Assert.True(first > 1.5f && second < -1.5f && third > 1.5f);
    }

    [Fact]
    public void GunfireMakesZombiesWithinEarshotAware()
    {
        Play.Quiet(1);
        // Both searchers face away, so only gunfire can alert them; after one shot the one at 9
        // units runs and the one at 12 does not.
        ZombieAI near = Play.Zombie(2, new Vector3(0f, 0f, 9f));
        ZombieAI far = Play.Zombie(2, new Vector3(0f, 0f, 12f));
        near.walkSpeed = far.walkSpeed = 0f;
        Play.Run("wait 0.1");
        Assert.False(near.GetComponent<Animator>().GetBool("SearchRun"));
        Play.Run("fire", "wait 0.02");
        Assert.True(near.GetComponent<Animator>().GetBool("SearchRun"));
        Assert.False(far.GetComponent<Animator>().GetBool("SearchRun"));
    }

    [Fact]
    public void HitsKillAZombieIntoADeadBodyThatIsGoneTwoSecondsLater()
    {
        Play.Quiet(1);
        ZombieAI walker = Play.Zombie(0, new Vector3(15f, 0f, 0f));
        // The first 60 leaves 40 hitpoints, so a walker starts with 100.
        Play.Run("hit 60");
        Assert.Equal(40f, walker.GetComponent<ZombieDeath>().hitpoints);
        Vector3 at = walker.transform.position;
        Vector3 turned = walker.transform.rotation.eulerAngles;
        // The second hit takes it below zero and replaces the walker with a dead body at the same
        // position and rotation.
        Play.Run("hit 60");
        Assert.Null(GameObject.Find("Walker(Clone)"));
        GameObject body = GameObject.Find("DeadZombie(Clone)");
        Assert.Equal(at, body.transform.position);
        Assert.Equal(turned, body.transform.rotation.eulerAngles);
        // The body is still there at 1.9 seconds and gone by 2.1.
        Play.Run("wait 1.9");
        Assert.True(body.activeInHierarchy);
        Play.Run("wait 0.2");
        Assert.Null(GameObject.Find("DeadZombie(Clone)"));
    }

    [Fact]
    public void ZombiesAndDeadBodiesPlayOneOfTheirClipsWhenTheyStart()
    {
        Play.Quiet(1);
        Play.Zombie(0, new Vector3(15f, 0f, 0f));
        // A fresh zombie plays exactly one groan, clip 1 or 2, on its first step; after it dies, a
        // death clip and a hit clip play one step later.
        Assert.Matches("^sound: groan[12]$", Play.Run("wait 0.02").Trim());
        Play.Run("hit 100");
        string sounds = Play.Run("wait 0.02");
        Assert.Matches("sound: death[12]", sounds);
        Assert.Matches("sound: hit[12]", sounds);
    }
}
