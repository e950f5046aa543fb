// Stand-in for the Unity engine: the player's part. It holds the scene, runs frames in Unity's
// order, runs coroutines, finds trigger contacts, destroys objects and loads levels, and holds
// what a device would give (input, screen) and what the game leaves for a reader (log, GUI draws,
// opened addresses).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
            public int frame;
        }

        /// <summary>Real seconds a frame lasts.</summary>
        public static float frameTime = 0.02f;
        /// <summary>Scaled seconds since Reset.</summary>
        public static float time;
        public static int frameCount;
        /// <summary>The scene's objects, children included, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 acceleration;
        /// <summary>What Debug.Log and print wrote, and the errors the scripts raised.</summary>
        public static readonly List<string> log = new List<string>();
        /// <summary>The last frame's GUI.DrawTexture calls, with the colour of each.</summary>
        public static readonly List<(Rect rect, Texture texture, Color color)> draws = new List<(Rect, Texture, Color)>();
        public static readonly List<string> opened = new List<string>();
        /// <summary>The builders of the scenes that Application.LoadLevel names.</summary>
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static string prefsPath = "PlayerPrefs.txt";
        internal static string nextLevel;
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>An empty scene, time 0 and no input; the level builders are kept.</summary>
        public static void Reset()
        {
            Clear();
            frameTime = 0.02f;
            time = 0;
            frameCount = 0;
            axes.Clear();
            keys.Clear();
            touches.Clear();
            acceleration = new Vector3(0, 0, 0);
            log.Clear();
            draws.Clear();
            opened.Clear();
            nextLevel = null;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Screen.width = 1024;
            Screen.height = 768;
        }

        private static void Clear()
        {
            foreach (GameObject g in objects.ToArray())
                Remove(g);
            routines.Clear();
            doomed.Clear();
            contacts.Clear();
        }

        /// <summary>Forgets what PlayerPrefs kept.</summary>
        public static void ClearPrefs()
        {
            System.IO.File.Delete(prefsPath);
        }

        /// <summary>Takes an object out of the scene, as a prefab asset is, so that only its clones take part.</summary>
        public static GameObject Prefab(GameObject original)
        {
            original.inScene = false;
            objects.Remove(original);
            foreach (Transform child in original.transform.children)
                Prefab(child.gameObject);
            return original;
        }

        /// <summary>A finger down at one point and lifted at another, a frame each.</summary>
        public static void Swipe(float fromX, float fromY, float toX, float toY)
        {
            touches.Clear();
            touches.Add(new Touch { position = new Vector2(fromX, fromY), phase = TouchPhase.Began });
            Frame();
            touches[0] = new Touch { position = new Vector2(toX, toY), phase = TouchPhase.Ended };
            Frame();
            touches.Clear();
        }

        public static void Tap(float x, float y) { Swipe(x, y, x, y); }

        /// <summary>Frames until seconds of real time have passed.</summary>
        public static void Run(float seconds)
        {
            for (float t = frameTime / 2; t < seconds; t += frameTime)
                Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Scripts())
                if (!b.started && b.enabled && b.gameObject.live)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            Touching();
            Call("Update");
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.live)
                    routines.Remove(r);
                else if (r.frame < frameCount && time >= r.until)
                    Step(r);
            Call("LateUpdate");
            draws.Clear();
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.enabled && b.gameObject.live)
                {
                    GUI.color = Color.white;
                    Send(b, "OnGUI", null);
                }
            foreach (var d in doomed.ToArray())
                if (d.at <= time)
                {
                    doomed.Remove(d);
                    Remove(d.target);
                }
            if (nextLevel != null)
            {
                string name = nextLevel;
                nextLevel = null;
                Clear();
                if (levels.ContainsKey(name))
                    levels[name]();
                else
                    Print("Level '" + name + "' couldn't be loaded");
            }
        }

        internal static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        internal static void Doom(Object target, float delay) { doomed.Add((target, time + delay)); }

        private static void Remove(Object target)
        {
            GameObject g = target as GameObject;
            Component c = target as Component;
            if (c != null)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            if (g == null || g.destroyed)
                return;
            foreach (Transform child in g.transform.children.ToArray())
                Remove(child.gameObject);
            if (g.transform.parentField != null)
                g.transform.parentField.children.Remove(g.transform);
            foreach (Component part in g.components)
                part.destroyed = true;
            g.destroyed = true;
            g.inScene = false;
            objects.Remove(g);
        }

        private static List<MonoBehaviour> Scripts()
        {
            return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static List<Collider> Colliders()
        {
            return objects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.solid).ToList();
        }

        private static void Call(string message)
        {
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.enabled && b.gameObject.live)
                    Send(b, message, null);
        }

        /// <summary>
        /// Calls the script's method of that name, public or not, with the collider if it takes one.
        /// One that returns IEnumerator runs as a coroutine. An error is logged, as Unity does.
        /// </summary>
        private static void Send(MonoBehaviour b, string message, Collider other)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { other });
                if (result is IEnumerator)
                    StartRoutine(b, (IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        /// <summary>Runs to the first yield at once.</summary>
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        private static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Print(e.GetType().Name + ": " + e.Message);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.until = time + (wait != null ? wait.seconds : 0);
            r.frame = frameCount;
        }

        /// <summary>Colliders that began to overlap get OnTriggerEnter, both ways; those that parted, OnTriggerExit.</summary>
        private static void Touching()
        {
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && Collider.Overlap(all[i], all[j]))
                        now.Add((all[i], all[j]));
            var was = contacts;
            contacts = now;
            foreach (var p in now.Where(p => !was.Contains(p)).ToList())
            {
                Notify(p.Item1, "OnTriggerEnter", p.Item2);
                Notify(p.Item2, "OnTriggerEnter", p.Item1);
            }
            foreach (var p in was.Where(p => !now.Contains(p) && p.Item1.solid && p.Item2.solid).ToList())
            {
                Notify(p.Item1, "OnTriggerExit", p.Item2);
                Notify(p.Item2, "OnTriggerExit", p.Item1);
            }
        }

        private static void Notify(Collider self, string message, Collider other)
        {
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled)
                    Send(b, message, other);
        }
    }
}
