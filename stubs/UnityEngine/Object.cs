// Stand-in for the Unity engine, written from the scripts' calls: objects, components, transforms
// and scripts. The frame loop that sends the scripts' messages is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string object_name;
        internal bool destroyed;

        public virtual string name { get => object_name; set => object_name = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) { if (!IsNull(o)) Engine.pending_destroy.Add(o); }
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Engine.Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active_self = true, kept, is_asset;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            is_asset = asset;
            components.Add(new Transform { gameObject = this });
            if (!asset) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => !is_asset && activeInHierarchy;

        /// <summary>
        /// This only sets the flag. Unity's SetActive also sends OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => active_self = value;

        public T GetComponent<T>() where T : class => components.FirstOrDefault(c => c is T && !c.destroyed) as T;
        public T[] GetComponents<T>() where T : class => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (InScene) Engine.Send(c, "Awake");
            return c;
        }

        /// <summary>
        /// This matches the whole name only. Unity treats a name containing '/' as a path through
        /// the hierarchy, but this stub does not.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() where T : class => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it sends nothing. In Unity, enabling or disabling
        /// a Behaviour sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Advance(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame, step;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForFixedUpdate { }

    public class Transform : Component
    {
        Vector3 local_position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        // Children follow their parent's position; rotation and scale are each object's own.
        public Vector3 position
        {
            get => parent == null ? local_position : parent.position + local_position;
            set => local_position = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void SetParent(Transform p)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }

        /// <summary>
        /// This looks only at direct children with the exact name. Unity's Transform.Find also
        /// follows a path such as a/b down the hierarchy.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n && !c.destroyed);

        // Undoes position, z rotation and scale.
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var d = p - position;
            double a = -eulerAngles.z * Math.PI / 180.0;
            float x = (float)(d.x * Math.Cos(a) - d.y * Math.Sin(a)), y = (float)(d.x * Math.Sin(a) + d.y * Math.Cos(a));
            return new Vector3(x / localScale.x, y / localScale.y, d.z / localScale.z);
        }

        // Maps a point in this object's space to the world, the inverse of InverseTransformPoint.
        internal Vector2 TransformPoint(float lx, float ly)
        {
            double a = eulerAngles.z * Math.PI / 180.0;
            float x = lx * localScale.x, y = ly * localScale.y;
            var p = position;
            return new Vector2((float)(p.x + x * Math.Cos(a) - y * Math.Sin(a)), (float)(p.y + x * Math.Sin(a) + y * Math.Cos(a)));
        }
    }
}
