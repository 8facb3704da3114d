/*
 * Lets the player pick up one extra note key by walking into it.
 */
using AssemblyCSharp;
using UnityEngine;

public class KeyObject : MonoBehaviour
{
    private const string PLAYER = "Player";
    public KeyTypeEnum Key;
    public PlayerBasicMovement PlayerMoving;

    private void OnTriggerEnter(Collider entry)
    {
        if (entry.tag == PLAYER)
        {
            // After the key is added to the player's set, the object is destroyed, so each pickup
            // can give its key only once.
            PlayerMoving.AddAllowedKey(Key);
            Destroy(gameObject);
        }
    }
}
