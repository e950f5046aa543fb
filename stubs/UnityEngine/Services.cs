// Stand-in for the Unity engine: time, input, screen, GUI, log, player prefs, application, sound
// and physics queries, with only the members the game's scripts call. What the device would give
// is set through Host.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>The frame's time times timeScale, fixed for the frame.</summary>
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            float v;
            return Host.axes.TryGetValue(axisName, out v) ? v : 0;
        }

        public static bool GetKey(string name) { return Host.keys.Contains(name); }

        public static int touchCount { get { return Host.touches.Count; } }
        public static Touch GetTouch(int index) { return Host.touches[index]; }
        public static Touch[] touches { get { return Host.touches.ToArray(); } }
        public static Vector3 acceleration { get { return Host.acceleration; } }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class GUI
    {
        /// <summary>White again at the start of each script's OnGUI.</summary>
        public static Color color = Color.white;

        public static void DrawTexture(Rect position, Texture image) { Host.draws.Add((position, image, color)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print("" + message); }
    }

    /// <summary>Kept as key=value lines in the file Host.prefsPath names.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> Load()
        {
            var kept = new Dictionary<string, int>();
            if (File.Exists(Host.prefsPath))
                foreach (string line in File.ReadAllLines(Host.prefsPath))
                    kept[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
            return kept;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Load().TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var kept = Load();
            kept[key] = value;
            File.WriteAllLines(Host.prefsPath, kept.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>The scene goes at the frame's end, and the builder Host.levels holds under name makes the next.</summary>
        public static void LoadLevel(string name) { Host.nextLevel = name; }

        /// <summary>Nothing is opened; the address is kept in Host.opened.</summary>
        public static void OpenURL(string url) { Host.opened.Add(url); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Physics
    {
        /// <summary>The nearest collider that the ray meets within distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            foreach (Collider c in Host.Colliders())
            {
                float t = c.Hit(ray);
                if (t >= 0 && t <= best)
                {
                    best = t;
                    hitInfo.transform = c.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
