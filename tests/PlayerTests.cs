/*
 * Checks the player's scripts (walking, camera follow, carrying, energy points, the f key,
 * shooting, respawning and the safe point) on small scenes built with the SceneTest helpers. Each
 * test sets inspector fields, drives input or sends physics and mouse events, steps 0.02 s frames
 * and checks positions, flags or scene state. SafeScene builds the same player and SafeRespawn
 * pair more than once, so the safe point test can clear the engine and check what carries over
 * through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void KeyboardWalkingMovesAlongThePlayersRightAndForward()
    {
        PlayerMovement movement = Add<PlayerMovement>("Player");
        movement.controller = movement.gameObject.AddComponent<CharacterController>();
        movement.transform.rotation = Quaternion.LookRotation(Vector3.right);
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        // 50 frames of 0.02 s at full input give 12 units along the right (-z) and 12 along
        // forward (+x), so both axes move at 12 units per second.
        Run(1);
        // Facing +x, the player's right is -z.
        AssertNear(new Vector3(12, 0, -12), movement.transform.position);
    }

    [Fact]
    public void FollowCameraEasesTowardItsStartingOffsetToTheTarget()
    {
        Transform target = new GameObject("Player").transform;
        FollowPlayer follow = Add<FollowPlayer>("Camera", new Vector3(0, 2, -5));
        follow.target = target;
        // On this frame the target is still at the origin, so the kept offset is the camera's
        // start, (0, 2, -5); moving the target to (10, 0, 0) makes the goal (10, 2, -5).
        Run(0.02f);
        target.position = new Vector3(10, 0, 0);
        Run(0.02f);
        // smoothing 5 × 0.02 s eases a tenth of the way.
        AssertNear(new Vector3(1, 2, -5), follow.transform.position);
    }

    [Fact]
    public void PickUpHoldsTheItemAtTheDestinationUntilReleased()
    {
        Transform destination = new GameObject("Destination").transform;
        destination.position = new Vector3(0, 1, 1);
        PickUp pickUp = Add<PickUp>("Box");
        pickUp.theDest = destination;
        MeshCollider collider = pickUp.gameObject.AddComponent<MeshCollider>();
        Rigidbody body = pickUp.gameObject.AddComponent<Rigidbody>();
        Run(0.02f);
        pickUp.gameObject.SendMessage("OnMouseDown");
        // Picking up turns off the collider and gravity.
        Assert.False(collider.enabled || body.useGravity);
        destination.position = new Vector3(2, 1, 1);
        // No frame is stepped, so the box follows the destination through the transform hierarchy;
        // on release its parent is cleared.
        AssertNear(new Vector3(2, 1, 1), pickUp.transform.position);
        pickUp.gameObject.SendMessage("OnMouseUp");
        Assert.True(collider.enabled && body.useGravity);
        Assert.Null(pickUp.transform.parent);
    }

    [Fact]
    public void TakeEPReturnsTheLastEnergyPointGivenAndThrowsWhenThereIsNone()
    {
        PlayerHealth health = Add<PlayerHealth>("Player");
        EnergyPoint first = Add<EnergyPoint>("EP"), second = Add<EnergyPoint>("EP");
        health.GiveEP(first);
        health.GiveEP(second);
        // Energy points come back in the reverse order of giving, and an empty store throws.
        Assert.Same(second, health.TakeEP());
        Assert.Same(first, health.TakeEP());
        Assert.Throws<System.InvalidOperationException>(() => health.TakeEP());
    }

    [Fact]
    public void FLoadsSceneZeroAndSetsATimeScaleOfZeroBackToOne()
    {
        Add<PlayerManager>("Player");
        SceneManager.LoadScene(1);
        Time.timeScale = 0.5f;
        Input.PressKey("f");
        Run(0.02f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // A time scale other than zero is left as it is; only zero is set back to one.
        Assert.Equal(0.5f, Time.timeScale);
        Time.timeScale = 0;
        Input.PressKey("f");
        Run(0.02f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ShootSpawnsABulletAtTheSpawnPointTurnedAsItIs()
    {
        PlayerShot shot = Add<PlayerShot>("Gun");
        shot.Bullet = Add<Rigidbody>("Bullet");
        shot.spawnPoint = new GameObject("Muzzle").transform;
        shot.spawnPoint.position = new Vector3(1, 2, 3);
        shot.spawnPoint.rotation = Quaternion.LookRotation(Vector3.right);
        shot.Shoot();
        // Unity names an instantiated copy after the prefab with a (Clone) suffix, which is how
        // the bullet is found.
        Transform bullet = GameObject.Find("Bullet(Clone)").transform;
        AssertNear(new Vector3(1, 2, 3), bullet.position);
        AssertNear(Vector3.right, bullet.forward);
    }

    [Fact]
    public void RespawnerPutsOnlyItsLittlePlayerBack()
    {
        Respawner respawner = Add<Respawner>("Respawner");
        Collider player = Body("Player"), rock = Body("Rock");
        // Both bodies keep the default tag, so the respawner can tell the player apart only
        // through its LittlePlayer reference.
        player.transform.position = rock.transform.position = new Vector3(0, -50, 0);
        respawner.LittlePlayer = player.transform;
        // The respawn point is a new object at the origin, so a respawned player ends at zero.
        SetField(respawner, "RespawnPoint", new GameObject("RespawnPoint").transform);
        respawner.gameObject.SendMessage("OnTriggerEnter", rock);
        AssertNear(new Vector3(0, -50, 0), rock.transform.position);
        respawner.gameObject.SendMessage("OnTriggerEnter", player);
        AssertNear(Vector3.zero, player.transform.position);
    }

    /// <summary>
    /// Builds a player and a SafeRespawn pointing at it, then steps one frame so the new objects
    /// run an update before the test checks them.
    /// </summary>
    static GameObject SafeScene()
    {
        SafePlayer player = Add<SafePlayer>("Player");
        Add<SafeRespawn>("SafeRespawn").Player = player.gameObject;
        Run(0.02f);
        return player.gameObject;
    }

    [Fact]
    public void SafePointSavesEveryFiveSecondsOnGroundAndLoadsOnceWhenAsked()
    {
        // Clearing PlayerPrefs keeps saves from earlier tests out of this one.
        PlayerPrefs.DeleteAll();
        GameObject player = SafeScene();
        // Touching a body on the Environment layer puts the player on ground for the timed save.
        player.SendMessage("OnCollisionEnter", new Collision(Body("Ground", "Environment")));
        player.transform.position = new Vector3(1, 2, 3);
        // 4.9 s is short of the five-second interval; at 5.1 s it has passed and Saved becomes 1.
        Run(4.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("Saved"));
        Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("Saved"));
        // Engine.Clear removes the objects but not PlayerPrefs, so the load request survives into
        // the rebuilt scene and puts the player at (1, 2, 3).
        Object.FindObjectOfType<SafeRespawn>().LoadPlayerPos();
        Engine.Clear();
        AssertNear(new Vector3(1, 2, 3), SafeScene().transform.position);
        // A save with no load request leaves the player where it is.
        Engine.Clear();
        AssertNear(Vector3.zero, SafeScene().transform.position);
    }

    [Fact]
    public void ThumbstickWalksAtFullSpeedAlongTheHeadingNeverVertically()
    {
        ThirdPersonCharacterControler walker = Add<ThirdPersonCharacterControler>("Rig");
        walker.character = new GameObject("Character");
        walker.character.transform.rotation = Quaternion.LookRotation(new Vector3(1, 1, 0));
        // The rig's own turn does not turn the walk.
        walker.transform.rotation = Quaternion.LookRotation(Vector3.back);
        // The stick is pushed only 0.3, yet the rig covers 2.5 units in one second; the character
        // faces (1, 1, 0) and the walk keeps only its horizontal part, +x.
        OVRInput.SetAxis2D(OVRInput.Axis2D.PrimaryThumbstick, new Vector2(0, 0.3f));
        OVRInput.Update();
        Run(1);
        AssertNear(new Vector3(2.5f, 0, 0), walker.transform.position);
        // At rest it stays put.
        OVRInput.SetAxis2D(OVRInput.Axis2D.PrimaryThumbstick, new Vector2(0, 0));
        OVRInput.Update();
        Run(1);
        AssertNear(new Vector3(2.5f, 0, 0), walker.transform.position);
    }
}
