// Stand-in for the Unity engine, so that the game's scripts build and run here: stored preferences,
// quality, the display, the cursor, the log and the application. It is not the engine's code and
// holds only what the scripts and the start use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Kept in a plain text file in the working directory, one key=value a line, so that stored
    /// settings outlive the program as they do in the game.
    /// </summary>
    public static class PlayerPrefs
    {
        public const string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Read() =>
            File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Read().TryGetValue(key, out string value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int stored) ? stored : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Read().TryGetValue(key, out string value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float stored) ? stored : defaultValue;

        public static void SetInt(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
        public static void DeleteAll() => File.Delete(path);
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;

        internal static void Reset()
        {
            level = 0;
            vSyncCount = 0;
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    /// <summary>
    /// The stand-in display. Like the engine, it remembers the chosen size and mode in PlayerPrefs.
    /// </summary>
    public static class Screen
    {
        public static Resolution[] resolutions => new[] { Mode(1280, 720), Mode(1600, 900), Mode(1920, 1080), Mode(2560, 1440) };
        public static int width => PlayerPrefs.GetInt("Screen_Width", 1920);
        public static int height => PlayerPrefs.GetInt("Screen_Height", 1080);

        public static bool fullScreen
        {
            get => PlayerPrefs.GetInt("Screen_Fullscreen", 1) == 1;
            set => PlayerPrefs.SetInt("Screen_Fullscreen", value ? 1 : 0);
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            PlayerPrefs.SetInt("Screen_Width", width);
            PlayerPrefs.SetInt("Screen_Height", height);
            fullScreen = fullscreen;
        }

        static Resolution Mode(int width, int height) => new Resolution { width = width, height = height };
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine("Log: " + message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => System.Console.WriteLine("OpenURL: " + url);

        /// <summary>
        /// Ends the frame loop of the start.
        /// </summary>
        public static void Quit()
        {
            System.Console.WriteLine("Application.Quit");
            Engine.Quitting = true;
        }
    }
}
