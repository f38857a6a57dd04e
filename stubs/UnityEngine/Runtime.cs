// Stand-in for Unity's runtime services: time, application, scenes, preferences, logging, screen,
// touch input and the main camera. State lives here or in Engine.cs, where a host sets and reads it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>Settable by a host to play an offline machine.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Loads the level at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
        public static void Quit() => Engine.QuitCalled = true;
        public static void OpenURL(string url) => Engine.OpenedUrls.Add(url);
    }

    /// <summary>In memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        public static void Save() { }
    }

    public static class Debug
    {
        /// <summary>
        /// Log and LogWarning drop the message here, where Unity writes it to the console; only
        /// errors and exceptions are kept, in Engine.Errors.
        /// </summary>
        public static void Log(object message) { }
        public static void LogWarning(object message) { }
        public static void LogError(object message) => Engine.Errors.Add(message?.ToString());
        public static void LogException(Exception e)
        {
            Engine.Errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and height are read-only and report the display; here a host sets
        /// them, starting from 800 by 1280.
        /// </summary>
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 1280;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape, Return, Space }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        /// <summary>Screen pixels, origin at the bottom left.</summary>
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Length;
        public static Touch[] touches => Engine.touches.ToArray();
        public static Touch GetTouch(int index) => Engine.touches[index];
        public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
    }

    /// <summary>Orthographic, size 5, at the origin: the screen's height spans ten world units.</summary>
    public class Camera : Behaviour
    {
        internal static Camera mainCamera;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                // Unity's Camera.main gives null when no camera is tagged MainCamera; here the
                // first read builds one on a kept object.
                if (mainCamera == null)
                {
                    var go = new GameObject("Main Camera") { kept = true };
                    mainCamera = go.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel + transform.position.x,
                        (p.y - Screen.height / 2f) * UnitsPerPixel + transform.position.y, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3((p.x - transform.position.x) / UnitsPerPixel + Screen.width / 2f,
                        (p.y - transform.position.y) / UnitsPerPixel + Screen.height / 2f, p.z);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName, buildIndex = Application.loadedLevel };
    }
}
