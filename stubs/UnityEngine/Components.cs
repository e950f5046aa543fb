// Stand-in for the Unity engine: the components and assets the game's scripts use, with only the
// members they call. Nothing is drawn or sounded; what is played is kept for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every collider is a trigger. Its shape is an axis-aligned box of size around its centre,
    /// rounded by radius: a sphere when size is zero. One with neither takes no part.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 center;
        public float radius;
        public Vector3 size;

        internal Vector3 middle { get { return transform.position + center; } }
        internal bool solid { get { return enabled && gameObject.live && (radius > 0 || size.x + size.y + size.z > 0); } }

        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.middle - b.middle, gap = new Vector3(0, 0, 0);
            gap.x = Math.Max(0, Math.Abs(d.x) - (a.size.x + b.size.x) / 2);
            gap.y = Math.Max(0, Math.Abs(d.y) - (a.size.y + b.size.y) / 2);
            gap.z = Math.Max(0, Math.Abs(d.z) - (a.size.z + b.size.z) / 2);
            return gap.magnitude <= a.radius + b.radius;
        }

        /// <summary>How far along the ray it is hit, or -1.</summary>
        internal float Hit(Ray ray)
        {
            Vector3 c = middle - ray.origin;
            if (size.x + size.y + size.z == 0)
            {
                float along = Vector3.Dot(c, ray.direction), q = along * along - Vector3.Dot(c, c) + radius * radius;
                if (q < 0 || along + Math.Sqrt(q) < 0)
                    return -1;
                return Math.Max(0, along - (float)Math.Sqrt(q));
            }
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float h = size[i] / 2 + radius, d = ray.direction[i];
                if (Math.Abs(d) < 1e-6f)
                {
                    if (Math.Abs(c[i]) > h)
                        return -1;
                    continue;
                }
                float t1 = (c[i] - h) / d, t2 = (c[i] + h) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    /// <summary>A capsule 2 high and 0.5 round; it moves without physics.</summary>
    public class CharacterController : Collider
    {
        public CharacterController()
        {
            radius = 0.5f;
            size = new Vector3(0, 1, 0);
        }

        /// <summary>Moves by speed per second along the ground.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool freezeRotation;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override Component Copy(GameObject owner)
        {
            Renderer k = (Renderer)base.Copy(owner);
            k.material = new Material { mainTexture = material.mainTexture };
            return k;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        /// <summary>What was played, in order: a Play adds clip.</summary>
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }

        public void Play() { played.Add(clip); }

        internal override Component Copy(GameObject owner)
        {
            AudioSource k = (AudioSource)base.Copy(owner);
            k.played = new List<AudioClip>();
            return k;
        }
    }

    public class AnimationState
    {
        public float speed = 1;
        /// <summary>The clip's length in seconds at speed 1.</summary>
        public float length = 1;
    }

    /// <summary>
    /// A clip plays for its length over its speed, in scaled time; queued clips follow the current
    /// one. Fading is not shown, so a cross-fade starts its clip at once.
    /// </summary>
    public class Animation : Component
    {
        /// <summary>The clip it plays by itself when its object is made active.</summary>
        public string clip;
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private List<string> queue = new List<string>();
        private string playing;
        private float since;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                    states[name] = s = new AnimationState();
                return s;
            }
        }

        private void Advance()
        {
            while (playing != null && this[playing].speed > 0 && Host.time - since >= this[playing].length / this[playing].speed)
            {
                since += this[playing].length / this[playing].speed;
                playing = queue.Count > 0 ? queue[0] : null;
                if (queue.Count > 0)
                    queue.RemoveAt(0);
            }
        }

        public void Play(string name)
        {
            queue.Clear();
            playing = name;
            since = Host.time;
        }

        public void CrossFade(string name) { Play(name); }

        public void CrossFade(string name, float fadeLength) { Play(name); }

        public void PlayQueued(string name)
        {
            Advance();
            if (playing == null)
                Play(name);
            else
                queue.Add(name);
        }

        public void CrossFadeQueued(string name) { PlayQueued(name); }

        public void CrossFadeQueued(string name, float fadeLength) { PlayQueued(name); }

        public bool IsPlaying(string name)
        {
            Advance();
            return playing == name;
        }

        public void Stop()
        {
            playing = null;
            queue.Clear();
        }

        internal override Component Copy(GameObject owner)
        {
            Animation k = (Animation)base.Copy(owner);
            k.states = new Dictionary<string, AnimationState>();
            foreach (var s in states)
                k.states[s.Key] = new AnimationState { speed = s.Value.speed, length = s.Value.length };
            k.queue = new List<string>(queue);
            return k;
        }
    }

    /// <summary>Keeps what is set; nothing is animated.</summary>
    public class Animator : Component
    {
        public int layerCount = 1;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private T Get<T>(string key)
        {
            object v;
            return values.TryGetValue(key, out v) ? (T)v : default(T);
        }

        public void SetLayerWeight(int layerIndex, float weight) { values["layer " + layerIndex] = weight; }
        public float GetLayerWeight(int layerIndex) { return Get<float>("layer " + layerIndex); }
        public void SetFloat(string name, float value) { values[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetBool(string name, bool value) { values[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
    }

    public class Camera : Component
    {
        /// <summary>Vertical, in degrees.</summary>
        public float fieldOfView = 60;

        /// <summary>From the camera through a screen point (pixels, origin bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
            float x = (2 * position.x / Screen.width - 1) * t * Screen.width / Screen.height;
            float y = (2 * position.y / Screen.height - 1) * t;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
