using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Any key press, including mouse buttons, loads build index 1, so the game scene must be
        // second in the build list.
        if (Input.anyKeyDown)
        {
            SceneManager.LoadScene(1);
        }
    }
}
