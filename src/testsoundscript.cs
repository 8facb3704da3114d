/*
 * Plays a sound for each note button pressed, whether or not the player owns that key.
 */
using UnityEngine;

public class Testsoundscript : MonoBehaviour
{
    private const string KEY1 = "Do";
    private const string KEY2 = "Re";
    private const string KEY3 = "ReDiez";
    private const string KEY4 = "Fa";
    private const string KEY5 = "FaDiez";

    /// <summary>
    /// The array needs at least five clips, one for each note button, in the same order as the
    /// checks below.
    /// </summary>
    public AudioClip[] theButtons;
    public AudioSource ears;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown(KEY1))
        {
            // PlayOneShot lets sounds from several buttons pressed in the same frame overlap
            // instead of cutting each other off.
            ears.PlayOneShot(theButtons[0]);
        }
        if (Input.GetButtonDown(KEY2))
        {
            ears.PlayOneShot(theButtons[1]);
        }
        if (Input.GetButtonDown(KEY3))
        {
            ears.PlayOneShot(theButtons[2]);
        }
        if (Input.GetButtonDown(KEY4))
        {
            ears.PlayOneShot(theButtons[3]);
        }
        if (Input.GetButtonDown(KEY5))
        {
            ears.PlayOneShot(theButtons[4]);
        }
    }
}
