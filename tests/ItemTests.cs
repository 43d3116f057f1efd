/*
 * Exercises the game's items in a scene built for each test: air bombs, the rock spawner, items
 * that become jump pads, the player's item reactions with their sounds, and random clip playback.
 * Helpers give each object the parts its script reads, such as a Rigidbody, a Renderer or an
 * AudioManager with two named sounds, before the first step runs its Awake and Start. Collisions
 * are sent by hand with SendMessage, and positions, momentum, sounds and object counts are read
 * after further steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : SceneTest
{
    static AirBombs Bomb()
    {
        AirBombs bomb = Add<AirBombs>("Bomb");
        bomb.gameObject.AddComponent<Rigidbody>();
        bomb.RayCastOrigin = bomb.transform;
        // The mask holds only the Environment layer's bit, so the bomb's ray passes through boxes
        // on any other layer.
        bomb.RaycastLayers = 1 << LayerMask.NameToLayer("Environment");
        bomb.RefSphere = new GameObject("RefSphere");
        // As a child, RefSphere moves whenever the bomb moves, so later checks on its parent show
        // whether the bomb let it go.
        bomb.RefSphere.transform.parent = bomb.transform;
        bomb.explosion_prefab = new GameObject("Explosion");
        return bomb;
    }

    [Fact]
    public void BombMarksWhereItLandsFliesUpAndExplodesOnEnvironment()
    {
        BoxCollider ground = (BoxCollider)Body("Ground", "Environment");
        ground.transform.position = new Vector3(0, 0, 10);
        // The box spans x and y from -2 to 2 and z from 9 to 11, so a ray from the origin along +z
        // enters at z = 9 through the face whose normal is (0,0,-1).
        ground.size = new Vector3(4, 4, 2);
        AirBombs bomb = Bomb();
        Run(0.5f);
        AssertNear(new Vector3(0, 0, 9), bomb.RefSphere.transform.position);
        AssertNear(Vector3.back, bomb.RefSphere.transform.up);
        // Had RefSphere stayed a child, moving the bomb 5 units up would have lifted it as well,
        // so its null parent and its place at z = 9 together show it was released.
        Assert.Null(bomb.RefSphere.transform.parent);
        AssertNear(new Vector3(0, 5, 0), bomb.transform.position);
        bomb.gameObject.SendMessage("OnCollisionEnter", new Collision(ground));
        Run(0.02f);
        Assert.Equal(0, Count("Bomb"));
        // The explosion is cloned at the bomb's last position, and the clone's name gets "(Clone)"
        // appended.
        AssertNear(new Vector3(0, 5, 0), GameObject.Find("Explosion(Clone)").transform.position);
    }

    [Fact]
    public void BombWithNoHitKeepsItsMarkAndIgnoresOtherContacts()
    {
        // In the ray's way, but not on RaycastLayers nor Environment.
        Collider wall = Body("Wall");
        wall.transform.position = new Vector3(0, 0, 10);
        AirBombs bomb = Bomb();
        Run(0.02f);
        // With nothing hit on its layers, the mark stays attached to the bomb.
        Assert.Same(bomb.transform, bomb.RefSphere.transform.parent);
        bomb.gameObject.SendMessage("OnCollisionEnter", new Collision(wall));
        Run(0.02f);
        Assert.Equal(1, Count("Bomb"));
        Assert.Equal(0, Count("Explosion(Clone)"));
    }

    [Fact]
    public void RockSpawnerSpawnsRandomRocksAroundItAfterEachRandomWait()
    {
        Fels_Spawner2 spawner = Add<Fels_Spawner2>("Spawner", new Vector3(10, 0, 0));
        spawner.Felsen = new[] { new GameObject("Rock"), new GameObject("Stone") };
        spawner.spawnValues = new Vector3(0, 2, 3);
        spawner.spawnLeastWait = 1.5f;
        spawner.spawnMostWait = 2;
        int Rocks() => Count("Rock(Clone)") + Count("Stone(Clone)");
        // The first wait is rolled before any Update, so it is 0; the next one is from 1.5 to 2 s.
        Run(0.04f);
        Assert.Equal(2, Rocks());
        // Both waits so far end within the first 0.04 s and the next lasts 1.5 to 2 s, so 1.5 s in
        // all is too early for a third rock and 2.06 s is late enough.
        Run(1.46f);
        Assert.Equal(2, Rocks());
        Run(0.56f);
        Assert.Equal(3, Rocks());
        Assert.All(Engine.objects.Where(o => o.name.EndsWith("(Clone)")), rock =>
        {
            Vector3 position = rock.transform.position;
            // x is exactly 11 although spawnValues.x is 0, so each rock sits one unit past the
            // spawner on x, while y and z stay within plus or minus spawnValues.
            Assert.True(position.x == 11 && System.Math.Abs(position.y) <= 2 && System.Math.Abs(position.z) <= 3, $"{position}");
        });
    }

    /// <summary>
    /// A player that items can recognise by tag, layer and collider, with a jump-pad force of 5 and
    /// two sounds: index 0 is "heart" and index 1 is "weapon".
    /// </summary>
    static ItemReactions Player()
    {
        ItemReactions player = Add<ItemReactions>("Player");
        player.gameObject.tag = "Player";
        player.gameObject.layer = LayerMask.NameToLayer("Player");
        player.gameObject.AddComponent<BoxCollider>();
        player.Jumppad_Force = 5;
        player.controller = player.gameObject.AddComponent<CMF.AdvancedWalkerController>();
        player.gameObject.AddComponent<AudioManager>().sounds = new[]
        {
            new Sound { name = "heart", clip = new AudioClip(), volume = 0.5f, pitch = 2 },
            new Sound { name = "weapon", clip = new AudioClip(), volume = 1, pitch = 1 }
        };
        return player;
    }

    static Item NewItem(Item.ItemEnum state)
    {
        Item item = Add<Item>("Item");
        item.gameObject.AddComponent<Rigidbody>();
        item.gameObject.AddComponent<Renderer>();
        item.gameObject.AddComponent<Animation>();
        item.Mat_Jumppad = new Material();
        item.Items = state;
        return item;
    }

    [Fact]
    public void ItemMovesUntilItLandsAndThenServesAsAJumpPad()
    {
        ItemReactions player = Player();
        Item item = NewItem(Item.ItemEnum.Jump_throwable);
        Run(0.5f);
        // The thrown item is expected 5 units along +z after half a second in flight.
        AssertNear(new Vector3(0, 0, 5), item.transform.position);
        item.gameObject.SendMessage("OnCollisionEnter", new Collision(Body("Ground", "Environment")));
        Run(0.5f);
        // After landing the item stays put for another half second and turns into a jump pad:
        // kinematic, playing "itam" and showing Mat_Jumppad.
        AssertNear(new Vector3(0, 0, 5), item.transform.position);
        Assert.True(item.GetComponent<Animation>().IsPlaying("itam") && item.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(item.Mat_Jumppad, item.GetComponent<Renderer>().material);
        item.gameObject.SendMessage("OnCollisionEnter", new Collision(player.GetComponent<Collider>()));
        Run(0.02f);
        // The pad's push equals Jumppad_Force straight up, and the pad itself is not used up.
        AssertNear(new Vector3(0, 5, 0), player.controller.momentum);
        Assert.Equal(1, Count("Item"));
    }

    [Fact]
    public void ThrowableAndShootableItemsAreUsedUpByThePlayerAndAnyItemByAWeapon()
    {
        ItemReactions player = Player();
        Item throwable = NewItem(Item.ItemEnum.Jump_throwable), shootable = NewItem(Item.ItemEnum.Jump_shootable);
        Item hit = NewItem(Item.ItemEnum.Jump_stationary);
        Run(0.02f);
        throwable.gameObject.SendMessage("OnCollisionEnter", new Collision(player.GetComponent<Collider>()));
        AssertNear(new Vector3(0, 5, 0), player.controller.momentum);
        shootable.gameObject.SendMessage("OnCollisionEnter", new Collision(player.GetComponent<Collider>()));
        // The shootable item adds no further momentum, but the weapon sound at index 1 plays.
        AssertNear(new Vector3(0, 5, 0), player.controller.momentum);
        Assert.True(player.GetComponent<AudioManager>().sounds[1].source.isPlaying);
        hit.gameObject.SendMessage("OnCollisionEnter", new Collision(Body("Sword", "character_weapon")));
        Run(0.02f);
        // A hit from a character_weapon removes the stationary item, and all three items are gone
        // after the step.
        Assert.Equal(0, Count("Item"));
    }

    [Fact]
    public void ItemReactionsPlayTheirSoundsAndTheJumpBoostLiftsThePlayer()
    {
        ItemReactions player = Player();
        // The first step runs AudioManager.Awake, which creates the sources that the next checks
        // read.
        Run(0.02f);
        Sound[] sounds = player.GetComponent<AudioManager>().sounds;
        Assert.True(sounds[0].source.clip == sounds[0].clip && sounds[0].source.volume == 0.5f && sounds[0].source.pitch == 2);
        // A name that no Sound has plays nothing.
        player.GetComponent<AudioManager>().PlayOneShot("thunder");
        Assert.DoesNotContain(sounds, sound => sound.source.isPlaying);
        player.EnterJumppdad();
        // Only the heart sound plays for a jump pad.
        Assert.True(sounds[0].source.isPlaying && !sounds[1].source.isPlaying);
        Run(1);
        // The walker moves by its momentum each frame, so (0,5,0) over one second lifts the player
        // 5 units.
        AssertNear(new Vector3(0, 5, 0), player.transform.position);
        player.WeaponCollected();
        Assert.True(sounds[1].source.isPlaying);
    }

    [Fact]
    public void RandomSoundPlaysEachClipEquallyOften()
    {
        PlayRandomSound speaker = Add<PlayRandomSound>("Speaker");
        speaker.gameObject.AddComponent<AudioSource>();
        speaker.audioClipArray = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        // Awake and Start run on this first step, before any clip is played.
        Run(0.02f);
        int[] plays = new int[3];
        for (int i = 0; i < 3000; i++)
        {
            speaker.PlayAudioClip();
            plays[System.Array.IndexOf(speaker.audioClipArray, speaker._MyAudio.clip)]++;
        }
        // With three clips over 3000 plays, each expects 1000 and a spread of about 26, so 850 to
        // 1150 allows nearly six times that spread either way.
        Assert.All(plays, count => Assert.InRange(count, 850, 1150));
        Assert.True(speaker._MyAudio.isPlaying);
    }
}
