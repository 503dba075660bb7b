// Stand-in for the Unity engine: Time, Input, Screen, Application, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float frame)
        {
            frameCount++;
            unscaledDeltaTime = frame;
            unscaledTime += frame;
            deltaTime = frame * timeScale;
            time += deltaTime;
        }

        internal static void ResetClock()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Input of the next frame, set by the example or a test (stand-in only: Press, SetMouse, SetTouches).</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static Touch[] touchList = new Touch[0];
        static bool mouseDown, mouseHeld, mouseUp;

        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        /// <summary>A press lasts one frame, so the key goes down on that frame.</summary>
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        /// <summary>The key is down during the next frame.</summary>
        public static void Press(KeyCode key) { keys.Add(key); }
        /// <summary>The pointer of the next frame: where it is and whether the button went down, is held or went up.</summary>
        public static void SetMouse(Vector3 position, bool down, bool held, bool up)
        {
            mousePosition = position;
            mouseDown = down;
            mouseHeld = held;
            mouseUp = up;
        }

        internal static void EndFrame()
        {
            keys.Clear();
            mouseDown = mouseUp = false;
        }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        public static string identifier = "com.example.spaceshooter";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>True once the game asked to quit.</summary>
        public static bool quitRequested;
        /// <summary>URLs the game asked the phone to open (nothing is opened).</summary>
        public static readonly List<string> openedUrls = new List<string>();
        /// <summary>The advertising id the phone answers with.</summary>
        public static string advertisingId = "00000000-0000-4000-8000-000000000001";

        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback callback)
        {
            PlayerLoop.After(0f, true, () => callback(advertisingId, true, string.Empty));
            return true;
        }

        /// <summary>The phone shows the link in another app, which pauses the game; the player comes back on the next frame.</summary>
        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Debug.Log("OpenURL " + url);
            Pause(true);
            PlayerLoop.After(0f, true, () => Pause(false));
        }

        static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) mb.CallLifecycle("OnApplicationPause", paused);
        }

        public static void Quit()
        {
            if (quitRequested) return;
            quitRequested = true;
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) mb.CallLifecycle("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    public static class Debug
    {
        /// <summary>Where log lines go; null keeps them silent.</summary>
        public static TextWriter output;
        public static readonly List<string> errors = new List<string>();
        public static void Log(object message) { output?.WriteLine(message); }
        public static void LogError(object message) { output?.WriteLine("Error: " + message); }
        public static void LogException(Exception e)
        {
            errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }
    }

    /// <summary>Kept in memory and written as JSON to FilePath on Save and on quit; Load reads it back.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static string FilePath;

        public static void Load(string path)
        {
            FilePath = path;
            values = new Dictionary<string, object>();
            if (path == null || !File.Exists(path)) return;
            var saved = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path));
            foreach (var pair in saved)
                values[pair.Key] = pair.Value is long l ? (int)l : pair.Value is double d ? (float)d : pair.Value;
        }

        public static void Save()
        {
            if (FilePath != null) File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }
}
