// Stand-in for Unity's UnityEngine, not Unity itself: the engine's static services that src/ calls,
// written from those callers. The fields that the host sets or reads are marked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        // Each frame's time multiplied by timeScale; set by the frame step.
        public static float deltaTime, time, timeSinceLevelLoad;
        public static float timeScale = 1;
    }

    public static class Input
    {
        // What the host set for this frame.
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> keysDown = new List<KeyCode>();
        public static Vector3 mousePosition;

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Application
    {
        public static bool isEditor, isWebPlayer;
        // What the code asked of the host: the level to load (a number or a name), a quit, a page.
        public static object levelAsked;
        public static bool quitAsked;
        public static string urlOpened;

        public static void LoadLevel(int index) { levelAsked = index; }

        public static void LoadLevel(string name) { levelAsked = name; }

        public static void Quit() { quitAsked = true; }

        public static void OpenURL(string url) { urlOpened = url; }
    }

    public static class Screen
    {
        // Set by the host.
        public static int width = 800, height = 480;
        public static int sleepTimeout;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { saved[key] = value; }
    }

    public static class GUI
    {
        // What was drawn in this frame, for the host to read.
        public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();

        public static void DrawTexture(Rect position, Texture image) { drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            DrawTexture(position, image);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Physics
    {
        // Hits the first enabled collider whose box holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            foreach (GameObject o in Engine.objects)
            {
                Collider c = o.GetComponent<Collider>();
                if (c != null && c.enabled && Engine.Box(c).Contains(ray.origin))
                {
                    hitInfo = new RaycastHit { transform = o.transform };
                    return true;
                }
            }
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
