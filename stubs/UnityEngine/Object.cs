// Stand-in for the Unity engine: objects, game objects, components and the transform hierarchy,
// with only the members the game's scripts call. Written from those calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string ownName;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        // A destroyed object equals null, as in Unity.
        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Clones the whole object that original belongs to, children and components included, and
        /// returns the clone's counterpart of original. References inside the cloned hierarchy point
        /// at the clone's parts.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Component part = original as Component;
            GameObject root = part != null ? part.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = root.CloneTree(map);
            copy.name = root.name + "(Clone)";
            foreach (Component made in map.Values.OfType<Component>())
                for (Type t = made.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object old = f.FieldType.IsValueType ? null : f.GetValue(made) as Object;
                        if (!ReferenceEquals(old, null) && map.ContainsKey(old))
                            f.SetValue(made, map[old]);
                    }
            copy.transform.parentField = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return map[original];
        }

        public static void Destroy(Object obj) { Host.Doom(obj, 0); }

        public static void Destroy(Object obj, float t) { Host.Doom(obj, t); }
    }

    public class GameObject : Object
    {
        private bool activeField = true;
        public string tag = "Untagged";
        internal bool inScene;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            inScene = true;
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }

        /// <summary>Made live, an object and its live children play their Animation's own clip.</summary>
        public bool active
        {
            get { return activeField; }
            set
            {
                bool was = live;
                activeField = value;
                if (!was && live)
                    Wake();
            }
        }

        private void Wake()
        {
            Animation a = animation;
            if (a != null && a.clip != null)
                a.Play(a.clip);
            foreach (Transform child in transform.children)
                if (child.gameObject.active)
                    child.gameObject.Wake();
        }

        /// <summary>In the scene, active, and under active parents.</summary>
        internal bool live { get { return inScene && active && (transform.parentField == null || transform.parentField.gameObject.live); } }

        /// <summary>
        /// Unlike Unity, which calls a new script's Awake and OnEnable at once, this stub calls
        /// nothing here; Host sends Start at the beginning of the next frame in which the script is
        /// enabled and its object is live.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        /// <summary>The first active object in the scene with that name.</summary>
        public static GameObject Find(string name)
        {
            // Only whole names are compared here, unlike Unity, where a name containing a slash is
            // read as a path through the hierarchy.
            foreach (GameObject g in Host.objects)
                if (g.live && g.name == name)
                    return g;
            return null;
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { active = active, tag = tag };
            map[this] = copy;
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component k = c.Copy(copy);
                copy.components.Add(k);
                map[c] = k;
            }
            copy.transform = (Transform)map[transform];
            foreach (Transform child in transform.children)
            {
                Transform t = child.gameObject.CloneTree(map).transform;
                t.parentField = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public bool enabled = true;

        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

        /// <summary>A copy for a clone; parts that must not be shared are made anew.</summary>
        internal virtual Component Copy(GameObject owner)
        {
            Component k = (Component)MemberwiseClone();
            k.gameObject = owner;
            return k;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns a Coroutine that StopCoroutine
        /// or a yield can use; the routine still runs at once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }

        public void StartCoroutine_Auto(IEnumerator routine) { Host.StartRoutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }

        internal override Component Copy(GameObject owner)
        {
            MonoBehaviour k = (MonoBehaviour)base.Copy(owner);
            k.started = false;
            return k;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal Transform parentField;
        internal List<Transform> children = new List<Transform>();

        /// <summary>Setting it keeps the world position and rotation, as in Unity.</summary>
        public Transform parent
        {
            get { return parentField; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentField != null)
                    parentField.children.Remove(this);
                parentField = value;
                if (value != null)
                    value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.position + parentField.rotation * localPosition; }
            set { localPosition = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
            set
            {
                value = value.normalized;
                localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
            }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        /// <summary>Turns about the object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>Points the forward axis at the target, keeping the world's up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = (target.position - position).normalized;
            rotation = Quaternion.Euler((float)(-Math.Asin(d.y) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        internal override Component Copy(GameObject owner)
        {
            Transform k = (Transform)base.Copy(owner);
            k.children = new List<Transform>();
            return k;
        }
    }
}
