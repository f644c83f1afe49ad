// Stand-in for the Unity engine (UnityEngine): the player's screen, input, clock, saved
// preferences, scene loading and sound. The host sets the screen, touches, keys and the clock,
// and follows what Application was asked for.
using System.Collections.Generic;

namespace UnityEngine {

    public static class Screen {
        public static int width = 800;
        public static int height = 480;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape }

    /// <summary>A touch in screen pixels, y up from the bottom edge.</summary>
    public struct Touch {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    public static class Input {

        public static Touch[] touches = new Touch[0];

        /// <summary>The keys the host presses this frame; each is held and down for that frame.</summary>
        public static List<KeyCode> keys = new List<KeyCode>();

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Time {
        public static float time;
        public static float deltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs {

        private static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static float GetFloat(string key, float defaultValue = 0f) {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application {

        /// <summary>The scene that is loaded, set by the host.</summary>
        public static string loadedLevelName;

        /// <summary>The scene asked for (its number or name), for the host to load at the end of the frame.</summary>
        public static object levelToLoad;

        public static string openedURL;
        public static bool quitAsked;

        public static void LoadLevel(int index) { levelToLoad = index; }

        public static void LoadLevel(string name) { levelToLoad = name; }

        public static void OpenURL(string url) { openedURL = url; }

        public static void Quit() { quitAsked = true; }
    }

    public static class AudioListener {
        public static float volume = 1f;
    }
}
