// Stand-in for the Unity engine (UnityEngine), which these machines lack: time, input, screen,
// immediate-mode GUI, PlayerPrefs, Application and Debug, as far as the scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float time { get { return (float)Host.now; } }

        public static float deltaTime { get { return Host.Step * timeScale; } }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }

        public static int height { get { return 1080; } }
    }

    public static class Input
    {
        /// <summary>The pointer, in pixels from the bottom left of the screen.</summary>
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Host.pressed;
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Records what is drawn in the frame (rects from the top left); a Button takes that frame's press.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.drawn.Add(new Host.Drawn { rect = position, text = text });
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.drawn.Add(new Host.Drawn { rect = position, text = text, button = true });
            if (!Host.pressed || Host.pressUsed || !position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) return false;
            Host.pressUsed = true;
            return true;
        }
    }

    /// <summary>Kept for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>Loads scene index at the end of the frame, through the host's builder.</summary>
        public static void LoadLevel(int index)
        {
            Host.loadNext = index;
        }

        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
}
