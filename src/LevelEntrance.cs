/*
 * Runs one level gate as a trigger zone and links the player's collected keys to a PlayerActions
 * instance that checks played notes.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class LevelEntrance : MonoBehaviour
{
    private const string PLAYER = "Player";

    private PlayerActions _playerActions;
    public int LevelNumber;
    public bool OpenLevel;
    public PlayerActions PlayerActions;

    public PlayerBasicMovement PlayerMoving;
    private bool isWallOpened;
    public GameObject WallAnim;
    public GameObject theSequence;

    /// <summary>
    /// theSequence stays hidden until the player enters the zone.
    /// </summary>
    public void Start()
    {
        theSequence.SetActive(false);
    }

    public void OnTriggerEnter(Collider entry)
    {
        if (entry.tag == PLAYER)
        {
            theSequence.SetActive(true);
            // The copy is made on the first entry only and reused on later entries, so the pattern
            // the player has played so far is kept between visits.
            if (_playerActions == null)
            {
                _playerActions = Instantiate(PlayerActions);
                _playerActions.OpenLevel = false;
                _playerActions.UserPattern = new List<KeyTypeEnum>();
            }

            // The same set object is passed each time, so keys picked up after this line are seen
            // at once.
            _playerActions.AllowedKeys = PlayerMoving.AllowedKeys;
            _playerActions.LevelNumber = LevelNumber;
            _playerActions.IsEnteredLevel = true;
        }
    }

    public void OnTriggerStay(Collider entry)
    {
        if (entry.tag == PLAYER)
        {
            // Copies the match result every physics step while the player stays inside.
            OpenLevel = _playerActions.OpenLevel;

            // isWallOpened makes sure WallAnim is turned off only once.
            if (OpenLevel && !isWallOpened)
            {
                WallAnim.SetActive(false);
                isWallOpened = true;
            }
            PlayerMoving.Pray(true);
        }
    }

    public void OnTriggerExit(Collider entry)
    {
        if (entry.tag == PLAYER)
        {
             theSequence.SetActive(false);
            // Clearing the flag stops PlayerActions from reading notes outside the zone.
            _playerActions.IsEnteredLevel = false;
            PlayerMoving.Pray(false);
        }
       
    }
}
