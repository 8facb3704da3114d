// The start: plays the engine's part on the stand-in. It builds the title scene (0) and the game
// scene (1) in code, loads the title, and turns each line of standard input into frames of input.
using System;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;

// Set only when BuildGame builds scene 1, so while the title is up no position is printed.
PlayerBasicMovement player = null;
Host.Scenes[0] = () => new GameObject("Title").AddComponent<StartGame>();
Host.Scenes[1] = BuildGame;
// Every step counts as a tenth of a second of game time.
Time.deltaTime = 0.1f;
Host.Load(0);

string line;
while ((line = Console.ReadLine()) != null)
{
    // A line is an optional frame count followed by words. "10 w d" runs 10 frames with both axes
    // held; "w" runs one frame; an empty line runs one frame with nothing down; "0 w" runs none
    // but still prints.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    if (words.Count == 0 || !int.TryParse(words[0], out var frames))
        frames = 1;
    else
        words.RemoveAt(0);

    // Input is not cleared between the steps below, so "3 Do" reports Do as pressed on all three
    // frames.
    Input.Clear();
    // Any word at all, even one that no case below matches, counts as a key press.
    Input.anyKeyDown = words.Count > 0;
    foreach (var word in words)
    {
        switch (word)
        {
            // A later word on the same axis wins: "w s" leaves Vertical at -1.
            case "w": Input.Axes["Vertical"] = 1f; break;
            case "s": Input.Axes["Vertical"] = -1f; break;
            case "d": Input.Axes["Horizontal"] = 1f; break;
            case "a": Input.Axes["Horizontal"] = -1f; break;
            case "Do": case "Re": case "ReDiez": case "Fa": case "FaDiez": Input.ButtonsDown.Add(word); break;
            default:
                // Case is ignored, so "left" becomes LeftArrow and "UP" becomes UpArrow; any other
                // word is dropped.
                if (Enum.TryParse<KeyCode>(word + "Arrow", true, out var arrow))
                    Input.KeysDown.Add(arrow);
                break;
        }
    }
    for (var i = 0; i < frames; i++)
        Host.Step();

    if (player != null)
        Console.WriteLine($"player at {player.transform.position} heading {player.transform.forward}");
}

void BuildGame()
{
    var body = Place(new GameObject("Player") { tag = "Player" }, 0f, 0f, new Vector3(1f, 2f, 1f));
    body.AddComponent<Rigidbody>();
    body.AddComponent<Animator>();
    player = body.AddComponent<PlayerBasicMovement>();
    player.speed = 5f;
    player.rotationSpeed = 90f;

    var sound = new GameObject("Sound");
    var notes = sound.AddComponent<Testsoundscript>();
    notes.ears = sound.AddComponent<AudioSource>();
    notes.theButtons = new[] { "Do", "Re", "ReDiez", "Fa", "FaDiez" }.Select(note => new AudioClip(note)).ToArray();

    // The pickup's unit box at (5,0,4) touches the player's only when the player is less than 1
    // away on x and z.
    var pickup = Place(new GameObject("Key4"), 5f, 4f, new Vector3(1f, 1f, 1f)).AddComponent<KeyObject>();
    pickup.Key = KeyTypeEnum.Key4;
    pickup.PlayerMoving = player;

    // Both shrines share this one PlayerActions object, which is itself part of the scene.
    var prefab = new GameObject("PlayerActions").AddComponent<PlayerActions>();
    for (var level = 1; level <= 2; level++)
    {
        // Level 1 stands at x 0 and level 2 at x 10; each shrine's 2-unit box stretches 1.5 on
        // either side to meet the player's.
        var x = (level - 1) * 10f;
        var shrine = Place(new GameObject("Shrine" + level), x, 5f, new Vector3(2f, 2f, 2f)).AddComponent<LevelEntrance>();
        shrine.LevelNumber = level;
        shrine.PlayerActions = prefab;
        shrine.PlayerMoving = player;
        shrine.WallAnim = Place(new GameObject("Wall" + level), x, 7f, new Vector3());
        shrine.theSequence = Place(new GameObject("Sequence" + level), x, 6f, new Vector3());
    }

    // The layout is printed once, after the whole scene has been built.
    foreach (var placed in Host.Objects)
        Console.WriteLine($"{placed.name} at {placed.transform.position}");
}

GameObject Place(GameObject placed, float x, float z, Vector3 size)
{
    // y is always 0, so boxes only have to meet on x and z.
    placed.transform.position = new Vector3(x, 0f, z);
    placed.AddComponent<Collider>().size = size;
    return placed;
}
