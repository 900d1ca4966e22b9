// Stand-in for the Unity engine, not Unity itself: input, screen, time and application as the
// player sets them for a frame, and WWW over local files.
using System;
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        /// <summary>In pixels, with the origin at the bottom left.</summary>
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        /// <summary>The key held and pressed this frame, by its name ("d", "escape").</summary>
        public static string key;

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKey(string name) { return name == key; }

        public static bool GetKeyDown(KeyCode code) { return string.Equals(code.ToString(), key, StringComparison.OrdinalIgnoreCase); }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Time
    {
        /// <summary>A fixed step: every frame lasts the same.</summary>
        public static float deltaTime = 1 / 60f;
        public static int frameCount;

        public static float time { get { return frameCount * deltaTime; } }
    }

    public enum RuntimePlatform { OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static string dataPath;

        /// <summary>A desktop player, so the scripts read their files through file:// URLs.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>There is no browser here: the URL is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            PlayerLoop.quit = true;
        }

        /// <summary>At the end of the frame the scene's objects are replaced by scene n's.</summary>
        public static void LoadLevel(int index) { PlayerLoop.levelToLoad = index; }
    }

    /// <summary>Reads the file that a file:// or file: URL names; a coroutine goes on with it next frame.</summary>
    public class WWW
    {
        public readonly string text;
        public readonly string error;
        public readonly Texture2D texture;

        public WWW(string url)
        {
            var path = url.Substring(url.StartsWith("file://") ? 7 : 5);
            if (!File.Exists(path))
            {
                error = "Couldn't open file " + path;
                return;
            }
            text = File.ReadAllText(path);
            texture = new Texture2D { name = Path.GetFileName(path) };
        }
    }
}
