/*
 * Reads note buttons while the player stands at a level entrance, builds the played sequence, and
 * checks it against the level's pattern each frame. LevelEntrance sets the allowed keys, level
 * number and entered flag. Update then limits each try by the pattern length, adds only keys the
 * player owns, and stores the result in OpenLevel, which LevelEntrance reads.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public partial class PlayerActions : MonoBehaviour
{
    private const string KEY1 = "Do";
    private const string KEY2 = "Re";
    private const string KEY3 = "ReDiez";
    private const string KEY4 = "Fa";
    private const string KEY5 = "FaDiez";

    /// <summary>
    /// Set from the player's collected keys. Presses of notes outside this set are not recorded.
    /// </summary>
    private HashSet<KeyTypeEnum> _allowedKeys;

    private bool _canResetPattern = true;

    private bool _isEnteredLevel;

    private int _levelNumber;

    private LevelWorker _levelWorker;

    private bool _openLevel;

    /// <summary>
    /// Note presses in the current try, reset to 0 when a new try starts.
    /// </summary>
    private int _keysPressCount = 0;

    private List<KeyTypeEnum> _userPattern;

    public PlayerActions(HashSet<KeyTypeEnum> allowedKeys)
    {
        _allowedKeys = allowedKeys;
        _userPattern = new List<KeyTypeEnum>();
    }

    public HashSet<KeyTypeEnum> AllowedKeys
    {
        set { _allowedKeys = value; }
    }

    public bool IsEnteredLevel
    {
        get { return _isEnteredLevel; }
        set { _isEnteredLevel = value; }
    }

    public int LevelNumber
    {
        set { _levelNumber = value; }
    }

    public bool OpenLevel
    {
        get { return _openLevel; }
        set { _openLevel = value; }
    }

    public List<KeyTypeEnum> UserPattern
    {
        set { _userPattern = value; }
    }

    /// <summary>
    /// The new list replaces any list given through UserPattern before the first frame.
    /// </summary>
    public void Start()
    {
        _userPattern = new List<KeyTypeEnum>();
    }

    public void Update()
    {
        if (_isEnteredLevel)
        {
            // The worker is built again every frame from _levelNumber, so a level number changed
            // by LevelEntrance takes effect on the next frame.
            _levelWorker = new LevelWorker(_levelNumber);
            var isArrowPressed = CheckIfArrowsPressed();

            // In a frame where an arrow key goes down, no note is counted or added, so moving and
            // playing in the same frame records nothing.
            if (!isArrowPressed)
            {
                // The limit runs first, so a press that starts a new try clears the old notes
                // before the new note is added. In the other order, the new note would be cleared
                // too. For level 1 with four notes, the fifth press clears the list, sets the
                // count to 1 and adds only that note.
                HandleKeyPressLimit();
                AddValidKeyToPattern();
            }

            // This is recomputed every frame. It becomes true only while the played list equals
            // the pattern exactly and goes back to false after the next press.
            _openLevel = _levelWorker.IsPatternMatch(_userPattern);
        }
    }

    /// <summary>
    /// When several buttons go down in the same frame, their keys are added in order from Key1 to
    /// Key5.
    /// </summary>
    private void AddValidKeyToPattern()
    {
        if (Input.GetButtonDown(KEY1) && _allowedKeys.Contains(KeyTypeEnum.Key1))
            _userPattern.Add(KeyTypeEnum.Key1);

        if (Input.GetButtonDown(KEY2) && _allowedKeys.Contains(KeyTypeEnum.Key2))
            _userPattern.Add(KeyTypeEnum.Key2);

        if (Input.GetButtonDown(KEY3) && _allowedKeys.Contains(KeyTypeEnum.Key3))
            _userPattern.Add(KeyTypeEnum.Key3);

        if (Input.GetButtonDown(KEY4) && _allowedKeys.Contains(KeyTypeEnum.Key4))
            _userPattern.Add(KeyTypeEnum.Key4);

        if (Input.GetButtonDown(KEY5) && _allowedKeys.Contains(KeyTypeEnum.Key5))
            _userPattern.Add(KeyTypeEnum.Key5);
    }

    /// <summary>
    /// A try is as many note presses as the level's melody has notes, held keys or not. A press
    /// that comes when the try is full clears the pattern and starts a new try. A level without a
    /// melody has no limit.
    /// </summary>
    private void HandleKeyPressLimit()
    {
        var levelPattern = _levelWorker.LevelPattern;
        var isNotePressed = Input.GetButtonDown(KEY1) || Input.GetButtonDown(KEY2)
            || Input.GetButtonDown(KEY3) || Input.GetButtonDown(KEY4) || Input.GetButtonDown(KEY5);
        if (levelPattern == null || !isNotePressed)
            return;

        if (_keysPressCount >= levelPattern.Count)
        {
            _userPattern.Clear();
            _keysPressCount = 0;
        }
        _keysPressCount++;
    }

    /// <summary>
    /// True if any of the four arrow keys went down this frame.
    /// </summary>
    private bool CheckIfArrowsPressed()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
            return true;

        else if (Input.GetKeyDown(KeyCode.UpArrow))
            return true;

        else if (Input.GetKeyDown(KeyCode.RightArrow))
            return true;

        else if (Input.GetKeyDown(KeyCode.DownArrow))
            return true;

        return false;
    }
}
