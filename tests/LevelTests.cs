/*
 * Checks level scripts by building small scenes with the SceneTest helpers, setting component
 * fields the way the inspector would, stepping 0.02 s frames and asserting the state that results.
 * Timed behaviour is checked by stepping to just before a threshold and then just past it. Trigger
 * and collision events are sent by hand with SendMessage, using bodies that carry or lack the
 * Player tag. The static Controller helper turns one call into one frame of right-hand Touch input
 * for the input log test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void GameOverKillsTheBossHidesThePlayerAndLoadsSceneOneFourSecondsLater()
    {
        GameOver gameOver = Add<GameOver>("GameOver");
        gameOver.EndBoss = Add<Animator>("Boss").gameObject;
        gameOver.PlayerModel = new GameObject("PlayerModel");
        // One frame is stepped before game over is triggered, so the scene has run an update
        // first.
        Run(0.02f);
        gameOver.ActivateGameOver();
        Assert.True(gameOver.EndBoss.GetComponent<Animator>().GetBool("CharacterDead"));
        Assert.False(gameOver.PlayerModel.activeSelf);
        // 3.9 s is 195 frames, still short of the four-second delay, so scene 0 stays active; the
        // next 10 frames reach 4.1 s and scene 1 is loaded.
        Run(3.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.2f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void HandMaterialWaitsForBothHandsThenRemovesItself()
    {
        HandShaderChange change = Add<HandShaderChange>("Hands");
        change.mat = new Material();
        Renderer right = Add<Renderer>("hand_right_renderPart_0");
        // Five frames with only the right hand present leave its material unset, so nothing is
        // applied until both hand renderers exist.
        Run(0.1f);
        Assert.Null(right.material);
        Renderer left = Add<Renderer>("hand_left_renderPart_0");
        Run(0.02f);
        Assert.True(left.material == change.mat && right.material == change.mat);
        // After applying the material the component is gone from its object, so it does no further
        // work.
        Assert.Null(change.gameObject.GetComponent<HandShaderChange>());
    }

    /// <summary>
    /// Holds or lets go of the right grip and trigger for one frame.
    /// </summary>
    static void Controller(bool grip, bool trigger)
    {
        // Both the button state and its axis are set, so the press is seen whether a script reads
        // it as a button or as a float; Update comes after the values are set, then one frame
        // runs, so each call is one frame of input.
        OVRInput.SetButton(OVRInput.Button.SecondaryHandTrigger, grip);
        OVRInput.SetAxis1D(OVRInput.Axis1D.SecondaryHandTrigger, grip ? 1 : 0);
        OVRInput.SetButton(OVRInput.Button.SecondaryIndexTrigger, trigger);
        OVRInput.SetAxis1D(OVRInput.Axis1D.SecondaryIndexTrigger, trigger ? 1 : 0);
        OVRInput.Update();
        Engine.Step(0.02f);
    }

    [Fact]
    public void InputLogWritesRightGripAndTriggerPressesHoldsAndReleases()
    {
        Text log = Add<Text>("Log");
        Add<InputDebugging>("InputDebugging").DebugText = log;
        // A released frame comes first so that the next grip frame is a fresh press.
        Controller(false, false);
        Controller(true, false);
        // Each logged line begins with a newline and a space; on the first held grip frame the
        // float, button and continuous messages all appear together.
        Assert.Equal("\n Right grip pressed once as a float\n Right grip pressed once as a button\n Right grip pressed continuously", log.text);
        Controller(false, true);
        // The grip lines no longer show once the grip is let go and the trigger is pressed.
        Assert.Equal("\n Right Trigger pressed once (as button)", log.text);
        Controller(false, true);
        // On the second held trigger frame the float line follows the button line.
        Assert.Equal("\n Right Trigger pressed once (as button)\n Right Trigger pressed once (as float)", log.text);
        Controller(false, false);
        // Letting go leaves only the release line.
        Assert.Equal("\n Right Trigger released", log.text);
    }

    [Fact]
    public void IslandIsShownOnceWhenThePlayerEnters()
    {
        IslandColliderManager manager = Add<IslandColliderManager>("IslandTrigger");
        manager.Island = new GameObject("Island");
        Animator level = Add<Animator>("Level");
        manager.LevelWithAnimator = level.gameObject;
        Run(0.02f);
        // A new GameObject starts active, so after one frame the manager has hidden the island.
        Assert.False(manager.Island.activeSelf);
        // A body without the Player tag changes nothing.
        manager.gameObject.SendMessage("OnTriggerEnter", Body("Rock"));
        Assert.False(manager.Island.activeSelf || level.GetBool("showNextIsland"));
        manager.gameObject.SendMessage("OnTriggerEnter", Body("Player", tag: "Player"));
        Run(0.02f);
        Assert.True(manager.Island.activeSelf && level.GetBool("showNextIsland"));
        // The manager removes itself after the player's entry, so the island is shown only once.
        Assert.Null(manager.gameObject.GetComponent<IslandColliderManager>());
    }

    [Fact]
    public void LevelMoverMovesTheLevelUpItsLocalY()
    {
        Level_mover mover = Add<Level_mover>("Mover");
        mover.GanzesLevel = new GameObject("Level");
        // With the level's up turned to world +x, the 5 on x after one second shows a speed of 5
        // units per second along the level's own up, not along world y.
        mover.GanzesLevel.transform.up = Vector3.right;
        Run(1);
        AssertNear(new Vector3(5, 0, 0), mover.GanzesLevel.transform.position);
    }

    [Fact]
    public void PlatformIsHiddenUntilThePlayerEnters()
    {
        MeshRenderer mesh = Add<MeshRenderer>("Platform");
        mesh.gameObject.AddComponent<PlatformReveal>();
        Run(0.02f);
        Assert.False(mesh.enabled);
        mesh.gameObject.SendMessage("OnTriggerEnter", Body("Rock"));
        Assert.False(mesh.enabled);
        mesh.gameObject.SendMessage("OnTriggerEnter", Body("Player", tag: "Player"));
        // No frame is stepped after the player's entry, so the renderer is enabled during the
        // trigger event itself.
        Assert.True(mesh.enabled);
    }

    [Fact]
    public void TextureScrollsByFlowSpeedPerSecond()
    {
        TextureAnimator animator = Add<TextureAnimator>("Water");
        animator.Meshrenderer = animator.gameObject.AddComponent<MeshRenderer>();
        animator.Meshrenderer.material = new Material();
        animator.FlowSpeed = new Vector2(0.5f, 0.25f);
        // Two seconds at (0.5, 0.25) per second give an offset of (1, 0.5), compared to three
        // decimal places.
        Run(2);
        Assert.Equal(1, animator.Meshrenderer.material.mainTextureOffset.x, 3);
        Assert.Equal(0.5, animator.Meshrenderer.material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void TutorialTakesItsStepsInTurnAndEndsItself27SecondsAfterTheJump()
    {
        // Body gives the player a box collider and the Player tag; that collider is what enters
        // the tutorial's trigger later.
        PlayerHealth player = Body("Player", tag: "Player").gameObject.AddComponent<PlayerHealth>();
        TutorialManager tutorial = Add<TutorialManager>("Tutorial");
        Animator steps = tutorial.gameObject.AddComponent<Animator>();
        tutorial.BridgeBoxS = Add<BridgeBox>("BridgeBox").gameObject;
        tutorial.JumpBoxS = new GameObject("JumpBox");
        tutorial.JumpBoxParentIsland = new GameObject("Island");
        tutorial.enemy = Add<Animator>("Enemy").gameObject;
        AudioSource sound = tutorial.enemy.AddComponent<AudioSource>();
        tutorial.enemy.AddComponent<Enemyaudio>();
        tutorial.Tutorial_environment = Add<Animation>("Environment").gameObject;
        tutorial.PfeilAnimations = Add<Animation>("Arrow");
        Run(0.02f);
        Assert.True(tutorial.PfeilAnimations.IsPlaying("Pfeil_default"));
        // With two energy points given to the player, one frame sets start_anim_2 and not yet
        // start_anim_3.
        player.GiveEP(Add<EnergyPoint>("EP"));
        player.GiveEP(Add<EnergyPoint>("EP"));
        Run(0.02f);
        Assert.True(steps.GetBool("start_anim_2") && !steps.GetBool("start_anim_3"));
        // Energizing the bridge box moves the tutorial on to the third step.
        tutorial.BridgeBoxS.GetComponent<BridgeBox>().Energized = true;
        Run(0.02f);
        Assert.True(steps.GetBool("start_anim_3") && !steps.GetBool("start_anim_4"));
        // The player's entry completes the jump step: the jump box goes under the island, the
        // fourth step and the collapse animation start, and the enemy is introduced with its
        // sound.
        tutorial.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Run(0.02f);
        Assert.Same(tutorial.JumpBoxParentIsland.transform, tutorial.JumpBoxS.transform.parent);
        Assert.True(steps.GetBool("start_anim_4") && tutorial.Tutorial_environment.GetComponent<Animation>().IsPlaying("Tutorial_collapse"));
        Assert.True(tutorial.enemy_anim.GetBool("introduced") && sound.isPlaying);
        sound.time = 1;
        // The player entered 0.02 s before this run, so 26.92 s have passed and the Tutorial
        // object still exists; the next 0.2 s reaches 27.12 s, past 27, and it is gone.
        Run(26.9f);
        // Still playing, so not started again.
        Assert.Equal(1, sound.time);
        Assert.Equal(1, Count("Tutorial"));
        Run(0.2f);
        Assert.Equal(0, Count("Tutorial"));
    }

    [Fact]
    public void TutorialPanelMovesUpByMoveUpDistance()
    {
        Tutorial_panel panel = Add<Tutorial_panel>("Panel", new Vector3(1, 2, 3));
        panel.MoveUpDistance = 4;
        panel.MoveUp();
        AssertNear(new Vector3(1, 6, 3), panel.transform.position);
    }

    [Fact]
    public void FirstVibrationManagerIsTheSingletonAndVibratesOnlyTheLeftOrRightTouch()
    {
        // Both managers sit on objects of the same name; after one frame the first one made holds
        // the singleton and the second one's component is removed.
        VibrationManager first = Add<VibrationManager>("Vibration"), second = Add<VibrationManager>("Vibration");
        Run(0.02f);
        Assert.Same(first, VibrationManager.singleton);
        Assert.Null(second.gameObject.GetComponent<VibrationManager>());
        // The left clip is cleared so the null check below shows that a right-touch vibration
        // leaves the left channel alone.
        OVRHaptics.LeftChannel.Clip = null;
        first.TriggerVibration(6, 3, 200, OVRInput.Controller.RTouch);
        // Length 6 with every 3rd sample at strength 200: indices 0 and 3 get 200, the rest stay
        // 0.
        Assert.Equal(new byte[] { 200, 0, 0, 200, 0, 0 }, OVRHaptics.RightChannel.Clip.Samples);
        Assert.Null(OVRHaptics.LeftChannel.Clip);
        first.TriggerVibration(2, 1, 7, OVRInput.Controller.LTouch);
        first.TriggerVibration(2, 1, 9, OVRInput.Controller.Touch);
        // With a step of 1 every sample gets the strength, giving two 7s; after the Touch call the
        // left clip still holds 7s and the right clip its six samples.
        Assert.Equal(new byte[] { 7, 7 }, OVRHaptics.LeftChannel.Clip.Samples);
        Assert.Equal(6, OVRHaptics.RightChannel.Clip.Count);
    }
}
