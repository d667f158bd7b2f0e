// Stand-in for the Unity engine's object model: GameObject, Component, Transform, MonoBehaviour and the
// player loop (Awake on load or first activation, Start once before the first frame, Update every frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            AddComponent<Transform>();
            all.Add(this);
        }

        public string tag { get; set; }
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            // Only Awake is run here, so OnEnable and OnDisable are never called, unlike Unity,
            // which calls them when an object is activated or deactivated.
            if (value && activeInHierarchy)
                Engine.AwakeUnder(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform)
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
                return;
            // The return value is dropped, so an IEnumerator Start or Update only creates its
            // iterator and none of its body runs, unlike Unity, which runs such a Start as a
            // coroutine.
            try { m.Invoke(this, null); }
            catch (TargetInvocationException e) { Engine.Fail(e.InnerException); }
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // As Unity's SetParent(parent): the world position stays.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (parent != null)
                parent.children.Remove(this);
            parent = p;
            if (p != null)
                p.children.Add(this);
            position = world;
        }

        // World position: the parents' positions added up (the scripts never rotate or scale a parent of a moved child).
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            // The parent's and local Euler angles are added axis by axis, which equals Unity's
            // quaternion product only when both rotations turn about the same single axis.
            get { return parent == null ? localRotation : Quaternion.Euler(parent.rotation.eulerAngles.x + localRotation.eulerAngles.x, parent.rotation.eulerAngles.y + localRotation.eulerAngles.y, parent.rotation.eulerAngles.z + localRotation.eulerAngles.z); }
            set { localRotation = parent == null ? value : Quaternion.Euler(value.eulerAngles.x - parent.rotation.eulerAngles.x, value.eulerAngles.y - parent.rotation.eulerAngles.y, value.eulerAngles.z - parent.rotation.eulerAngles.z); }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    // The player loop of the stand-in. The host loads a scene with Load() and then runs Frame() for each frame.
    public static class Engine
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static bool loaded;
        public static event Action<float> frameEnd;
        public static event Action reset;
        public static readonly List<Exception> errors = new List<Exception>();

        // As in Unity, an exception in a script is written to the console and the loop goes on.
        internal static void Fail(Exception e)
        {
            errors.Add(e);
            Console.WriteLine(e);
        }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
                return;
            behaviours.Add(mb);
            if (loaded && c.gameObject.activeInHierarchy)
                Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken)
                return;
            mb.awoken = true;
            mb.Call("Awake");
        }

        internal static void AwakeUnder(GameObject g)
        {
            if (!loaded)
                return;
            foreach (MonoBehaviour mb in g.GetComponentsInChildren<MonoBehaviour>(false))
                Wake(mb);
        }

        // Awake for every behaviour on an active object, in the order the components were added.
        public static void Load()
        {
            loaded = true;
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.gameObject.activeInHierarchy)
                    Wake(mb);
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }
            // Only Update is called each frame; FixedUpdate and LateUpdate never run here, unlike
            // in Unity's player loop.
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                    mb.Call("Update");
            try { if (frameEnd != null) frameEnd(dt); }
            catch (Exception e) { Fail(e); }
            Input.touches.Clear();
        }

        // Forgets the scene, so that a new one can be built in the same process.
        public static void Reset()
        {
            behaviours.Clear();
            GameObject.all.Clear();
            Input.touches.Clear();
            errors.Clear();
            loaded = false;
            Time.time = 0;
            if (reset != null)
                reset();
        }
    }
}
