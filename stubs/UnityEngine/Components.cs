// Stand-in for the Unity engine's components and services: renderers, text, colliders, sound, camera, particles,
// touch input, the on-screen keyboard, Resources, Application, Debug and Screen. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; } = 40;
        public float characterSize { get; set; } = 0.1f;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// The body is empty, so no sound is played, unlike Unity, where Play starts the source's
        /// clip.
        /// </summary>
        public void Play() { }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem s) { system = s; }
            public MinMaxCurve rate
            {
                get { return new MinMaxCurve(system.emissionRate); }
                set { system.emissionRate = value.constant; }
            }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The width and height are fixed at 540 by 960, where Unity reports the real size of the
        /// screen or window.
        /// </summary>
        public static int width { get { return 540; } }
        public static int height { get { return 960; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            // This takes the first object tagged MainCamera that has a Camera and ignores whether
            // that object is active or the camera enabled, unlike Unity, which returns only an
            // enabled camera.
            get { return GameObject.all.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / Screen.height;
            // The camera is treated as orthographic and unrotated, and position.z is returned
            // unchanged, whereas Unity offsets it from the camera's own z.
            return new Vector3(transform.position.x + (position.x - Screen.width / 2f) * unit, transform.position.y + (position.y - Screen.height / 2f) * unit, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / Screen.height;
            return new Vector3(Screen.width / 2f + (position.x - transform.position.x) / unit, Screen.height / 2f + (position.y - transform.position.y) / unit, 0);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        // The topmost (lowest z) active, enabled box under the point; the direction is not used (the scripts pass zero).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            BoxCollider2D best = null;
            foreach (GameObject g in GameObject.all)
            {
                BoxCollider2D box = g.GetComponent<BoxCollider2D>();
                if (box == null || !box.enabled || !g.activeInHierarchy)
                    continue;
                Vector3 p = g.transform.position;
                if (Math.Abs(origin.x - p.x) <= box.size.x / 2 && Math.Abs(origin.y - p.y) <= box.size.y / 2
                    && (best == null || p.z <= best.transform.position.z))
                    best = box;
            }
            return new RaycastHit2D { collider = best };
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // Touches are queued by the host for the next frame.
    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public enum TouchScreenKeyboardType { Default, NumberPad }

    // The on-screen keyboard; the host types into the one that is open and presses its done key.
    public class TouchScreenKeyboard
    {
        public static TouchScreenKeyboard current;
        public string text { get; set; }
        public bool done { get; set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            current = new TouchScreenKeyboard { text = text };
            return current;
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";
        /// <summary>
        /// The URL is only written to the console, unlike Unity, which hands it to the system to
        /// open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Debug
    {
        public static bool quiet;
        public static void Log(object message)
        {
            if (!quiet)
                Console.WriteLine(message);
        }
    }

    // Sprites are the files of a folder under root (the game's Assets/Resources), named by the file's stem.
    public static class Resources
    {
        public static string root = "Assets/Resources";

        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string dir = Path.Combine(root, path);
            if (!Directory.Exists(dir))
                return new T[0];
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}

namespace UnityEngine.UI
{
    // The scripts import UnityEngine.UI but use nothing from it.
    internal static class Unused { }
}
