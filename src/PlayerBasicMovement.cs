/*
 * Moves and turns the player with input axes, drives the walk and pray animations, and holds the
 * set of note keys the player may play.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class PlayerBasicMovement : MonoBehaviour
{
    private const string IS_PRAYING = "isPraying";

    /// <summary>
    /// Starts with Key1 to Key3, and KeyObject adds more. Level 2's pattern needs Key4, so that
    /// level can only be matched after Key4 is picked up.
    /// </summary>
    private HashSet<KeyTypeEnum> _allowedKeys;
    // Animation
    private Animator bobsAnim;
    private Rigidbody myRigid;
    private Transform myTransform;

    private Vector3 originalPosition;
    public float rotationSpeed;
    public float speed;

    /// <summary>
    /// Returns null until Start has run.
    /// </summary>
    public HashSet<KeyTypeEnum> AllowedKeys => _allowedKeys;

    private void Start()
    {
        _allowedKeys = new HashSet<KeyTypeEnum>();
        _allowedKeys.Add(KeyTypeEnum.Key1);
        _allowedKeys.Add(KeyTypeEnum.Key2);
        _allowedKeys.Add(KeyTypeEnum.Key3);

        myTransform = transform;
        myRigid = GetComponent<Rigidbody>();
        originalPosition = myTransform.position;
        // The first Animator found on this object or its children drives both the walk and pray
        // states.
        bobsAnim = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame and uses Delta Time
    private void Update()
    {
        // Move Forward / Backward
        myTransform.Translate(
            Vector3.forward
            * Input.GetAxis("Vertical")
            * speed
            * Time.deltaTime);

        // Rotate Left / Right (Spin)
        myTransform.Rotate(
            Vector3.up
            * Input.GetAxis("Horizontal")
            * rotationSpeed
            * Time.deltaTime);

        // Animations
        if (Input.GetAxis("Vertical") > 0)
            bobsAnim.SetBool("isWalk", true);
        else
            bobsAnim.SetBool("isWalk", false);
    }

    public void AddAllowedKey(KeyTypeEnum key)
    {
        _allowedKeys.Add(key);
    }

    /// <summary>
    /// Called every physics step by LevelEntrance while the player is in a level zone, and with
    /// false on exit.
    /// </summary>
    public void Pray(bool enabled)
    {
        bobsAnim.SetBool(IS_PRAYING, enabled);
    }
}
