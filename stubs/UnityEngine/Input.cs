// A plain stand-in for Unity's engine (not Unity itself): input, time and scene loading, all set
// by the host for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        LeftArrow,
        UpArrow,
        RightArrow,
        DownArrow
    }

    public static class Input
    {
        public static bool anyKeyDown;
        public static readonly HashSet<string> ButtonsDown = new HashSet<string>();
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName) => ButtonsDown.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => KeysDown.Contains(key);

        public static float GetAxis(string axisName) => Axes.TryGetValue(axisName, out var value) ? value : 0f;

        /// <summary>
        /// Lets the host start a frame with nothing down.
        /// </summary>
        public static void Clear()
        {
            anyKeyDown = false;
            ButtonsDown.Clear();
            KeysDown.Clear();
            Axes.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is built at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.SceneToLoad = sceneBuildIndex;
        }
    }
}
