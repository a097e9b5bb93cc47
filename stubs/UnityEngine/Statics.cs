/*
 * Stand-in for Unity's static services the game's scripts use: levels and quitting (Application),
 * pointer and keys (Input, set by Player), game time, the log, Resources, the cursor and the
 * coroutine types.
 */
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // The build's first levels, as the scripts load them: the menu, then the garden.
        static readonly string[] buildLevels = { "MainMenu", "Gardening" };
        internal static string nextLevel;
        internal static int nextLevelIndex;

        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        public static bool isPlaying { get; internal set; } = true;
        public static event Action<string> logMessageReceived;

        // The level changes at the end of the frame, when every object of the old one is gone.
        public static void LoadLevel(string name)
        {
            nextLevel = name;
            nextLevelIndex = Array.IndexOf(buildLevels, name);
        }

        public static void LoadLevel(int index)
        {
            nextLevel = index < buildLevels.Length ? buildLevels[index] : "";
            nextLevelIndex = index;
        }

        public static void Quit() => isPlaying = false;

        internal static void Log(string message) => logMessageReceived?.Invoke(message);
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static bool held, up;
        internal static KeyCode? keyUp, nextKeyUp;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyUp(KeyCode key) => keyUp == key;
    }

    public static class Time
    {
        internal static double clock;

        public static float time => (float)clock;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime => timeScale / 60f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            var text = message?.ToString() ?? "Null";
            Console.WriteLine(text);
            Application.Log(text);
        }
    }

    public static class Resources
    {
        // A sprite for Resources/<path>.png beside the running program, null where there is none.
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Sprite { name = Path.GetFileName(path) } as T : null;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine { }
}
