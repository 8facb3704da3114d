/*
 * Runs each job of the game's scripts inside the host, one test at a time. The constructor sends
 * console output to a fresh log, clears input, sets 0.5 seconds a frame and loads an empty scene
 * 0, so no test sees the last one's objects. The helpers place objects on the z axis with unit
 * boxes. Frame and Play drive Host.Step with buttons down and then clear input, and the asserts
 * read both object state and the printed log.
 */
using System;
using System.IO;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

// The scripts share the stand-in's static scene and input.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the scripts, joined as the game joins them and driven by the stand-in's frames.
/// </summary>
public class GameTests
{
    private readonly StringWriter _log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(_log);
        Input.Clear();
        Time.deltaTime = 0.5f;
        // An empty builder makes this load only clear the scene; a test that needs a title
        // registers its own scene 0 and loads again.
        Host.Scenes[0] = () => { };
        Host.Load(0);
    }

    [Fact]
    public void AnyKeyPressOnTheTitleLoadsTheGameScene()
    {
        Host.Scenes[0] = () => new GameObject("Title").AddComponent<StartGame>();
        Host.Scenes[1] = () => { };
        Host.Load(0);
        // With anyKeyDown false no load is asked for. Frame clears input after its step, so
        // anyKeyDown has to be set again before the next frame.
        Frame();
        Assert.DoesNotContain("scene 1 loaded", _log.ToString());

        Input.anyKeyDown = true;
        Frame();
        Assert.Contains("scene 1 loaded", _log.ToString());
    }

    [Fact]
    public void TheAxesWalkAlongTheHeadingAndSpinIt()
    {
        var player = Player();
        var animator = player.GetComponent<Animator>();

        // Traced at 0.5 s a frame: speed 2 gives 2 × 0.5 = 1 unit along the heading, and
        // rotationSpeed 180 gives a turn of 180 × 0.5 = 90 degrees. That turn takes the heading
        // from (0,0,1) to (1,0,0), so the next step forward lands at (1,0,1). Turning alone and
        // walking back are both expected to leave isWalk false.
        Input.Axes["Vertical"] = 1f;
        Frame();
        Assert.Equal("(0.00, 0.00, 1.00)", player.transform.position.ToString());
        Assert.True(animator.GetBool("isWalk"));

        Input.Axes["Horizontal"] = 1f;
        Frame();
        Assert.False(animator.GetBool("isWalk"));

        Input.Axes["Vertical"] = 1f;
        Frame();
        Assert.Equal("(1.00, 0.00, 1.00)", player.transform.position.ToString());

        Input.Axes["Vertical"] = -1f;
        Frame();
        Assert.Equal("(0.00, 0.00, 1.00)", player.transform.position.ToString());
        Assert.False(animator.GetBool("isWalk"));
    }

    [Fact]
    public void OnlyThePlayerTouchingAPickupGetsItsKey()
    {
        var player = Player();
        // At z -5 the player is 5 apart from the pickup, beyond the 1 that two unit boxes need.
        // The rock sits on the pickup and touches it, but is expected not to take the key.
        player.transform.position = new Vector3(0f, 0f, -5f);
        var pickup = Pickup(player);
        Place(new GameObject("Rock"), 0f);
        Frame();
        Assert.Contains(pickup.gameObject, Host.Objects);
        Assert.DoesNotContain(KeyTypeEnum.Key4, player.AllowedKeys);

        player.transform.position = new Vector3();
        Frame();
        Assert.Contains(KeyTypeEnum.Key4, player.AllowedKeys);
        Assert.DoesNotContain(pickup.gameObject, Host.Objects);
    }

    [Fact]
    public void TheShrineShowsTheSequenceAndAMatchedMelodyOpensTheWallForGood()
    {
        var player = Player();
        var shrine = Shrine(1, player);
        // The shrine's box is on the player's from the start: the first frame sends OnTriggerEnter
        // and the second sends OnTriggerStay.
        Frame();
        Frame();
        Assert.True(shrine.theSequence.activeSelf);
        Assert.True(player.GetComponent<Animator>().GetBool("isPraying"));

        // Four notes, each in its own frame, then a reading frame. A further note after the wall
        // has opened is expected to leave it open.
        Play("Do", "Re", "ReDiez", "Do");
        Assert.False(shrine.WallAnim.activeSelf);
        Play("Re");
        Assert.False(shrine.WallAnim.activeSelf);

        // Five apart is past the 1 that two unit boxes need, so this frame sends OnTriggerExit to
        // both sides.
        player.transform.position = new Vector3(0f, 0f, -5f);
        Frame();
        Assert.False(shrine.theSequence.activeSelf);
        Assert.False(player.GetComponent<Animator>().GetBool("isPraying"));
    }

    [Fact]
    public void ANoteNotHeldIsNotAddedAndAFullTryStartsANewOne()
    {
        var player = Player();
        var shrine = Shrine(2, player);
        Play("Fa", "ReDiez", "Do", "Re");
        Assert.True(shrine.WallAnim.activeSelf);

        // The pickup sits on the player, so the first frame of the next try hands over Key4 before
        // Update runs. The same four notes that failed before are then expected to open the wall.
        Pickup(player);
        Play("Fa", "ReDiez", "Do", "Re");
        Assert.False(shrine.WallAnim.activeSelf);
    }

    [Fact]
    public void AFrameWithAnArrowPressAddsNoNote()
    {
        var shrine = Shrine(1, Player());
        Play("Do");
        // Frame clears input after each step, so only the first Re frame has the arrow down. With
        // that Re dropped, the notes after Do are Re ReDiez Do, and the wall is expected to open.
        Input.KeysDown.Add(KeyCode.LeftArrow);
        Play("Re", "Re", "ReDiez", "Do");
        Assert.False(shrine.WallAnim.activeSelf);
    }

    [Fact]
    public void AShrineWithoutAMelodyTakesNotesAndNeverOpens()
    {
        var shrine = Shrine(5, Player());
        Play("Do", "Re", "ReDiez", "Do", "Re");
        Assert.True(shrine.WallAnim.activeSelf);
    }

    [Fact]
    public void AMelodyMatchesOnlyInLengthAndOrder()
    {
        // Expected to match only the level's own pattern, with the same length and order; an empty
        // try matches at level 3 but not at level 5.
        var level1 = new LevelWorker(1);
        Assert.True(level1.IsPatternMatch(LevelPatterns.GetLevel1()));
        Assert.False(level1.IsPatternMatch(new() { KeyTypeEnum.Key1, KeyTypeEnum.Key2, KeyTypeEnum.Key3 }));
        Assert.False(level1.IsPatternMatch(new() { KeyTypeEnum.Key2, KeyTypeEnum.Key1, KeyTypeEnum.Key3, KeyTypeEnum.Key1 }));
        Assert.False(new LevelWorker(5).IsPatternMatch(new()));
        Assert.True(new LevelWorker(3).IsPatternMatch(new()));
    }

    [Fact]
    public void EachNoteButtonPlaysItsOwnClip()
    {
        var sound = new GameObject("Sound");
        var notes = sound.AddComponent<Testsoundscript>();
        notes.ears = sound.AddComponent<AudioSource>();
        notes.theButtons = new[] { new AudioClip("1"), new AudioClip("2"), new AudioClip("3"), new AudioClip("4"), new AudioClip("5") };
        Frame("Do", "Re", "ReDiez", "Fa", "FaDiez");
        // Carriage returns are removed so the check holds whatever line ending the console writes;
        // the clips are expected in button order.
        Assert.EndsWith("Sound plays 1\nSound plays 2\nSound plays 3\nSound plays 4\nSound plays 5\n", _log.ToString().Replace("\r", ""));
    }

    private static void Frame(params string[] buttons)
    {
        // Axes, keys and anyKeyDown set before the call join these buttons for exactly one step,
        // because Clear runs after it.
        Input.ButtonsDown.UnionWith(buttons);
        Host.Step();
        Input.Clear();
    }

    /// <summary>
    /// Each note in a frame of its own, then a frame in which the shrine reads the outcome.
    /// </summary>
    private static void Play(params string[] notes)
    {
        foreach (var note in notes)
            Frame(note);
        // With no buttons down, this trailing frame leaves the shrine a frame in which to read the
        // outcome.
        Frame();
    }

    private static GameObject Place(GameObject placed, float z)
    {
        placed.transform.position = new Vector3(0f, 0f, z);
        // Two placed objects touch only when less than 1 apart on z, since each half-size is 0.5.
        placed.AddComponent<Collider>().size = new Vector3(1f, 1f, 1f);
        return placed;
    }

    private static PlayerBasicMovement Player()
    {
        var body = Place(new GameObject("Player") { tag = "Player" }, 0f);
        body.AddComponent<Animator>();
        var player = body.AddComponent<PlayerBasicMovement>();
        player.speed = 2f;
        player.rotationSpeed = 180f;
        return player;
    }

    private static KeyObject Pickup(PlayerBasicMovement player)
    {
        var pickup = Place(new GameObject("Key4"), 0f).AddComponent<KeyObject>();
        pickup.Key = KeyTypeEnum.Key4;
        pickup.PlayerMoving = player;
        return pickup;
    }

    private static LevelEntrance Shrine(int level, PlayerBasicMovement player)
    {
        // At z 0, the shrine touches a player made by the Player helper from the first frame. Wall
        // and Sequence get no collider, so they never receive trigger messages.
        var shrine = Place(new GameObject("Shrine"), 0f).AddComponent<LevelEntrance>();
        shrine.LevelNumber = level;
        shrine.PlayerActions = new GameObject("PlayerActions").AddComponent<PlayerActions>();
        shrine.PlayerMoving = player;
        shrine.WallAnim = new GameObject("Wall");
        shrine.theSequence = new GameObject("Sequence");
        return shrine;
    }
}
