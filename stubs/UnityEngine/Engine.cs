// A stand-in for the Unity engine, which can't be had here: time, screen, camera, GUI boxes, level
// loading, and Engine, which plays the engine's part: it runs frames and delivers contacts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name) => loadedLevelName = name;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public class Camera : Component
    {
        const float pixelsPerUnit = 50;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>A fixed orthographic view centred on this camera; y points up.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => new Vector3(
            Screen.width / 2 + (position.x - transform.position.x) * pixelsPerUnit,
            Screen.height / 2 + (position.y - transform.position.y) * pixelsPerUnit,
            position.z - transform.position.z);
    }

    public static class GUI
    {
        /// <summary>The boxes drawn in the current OnGUI pass.</summary>
        public static readonly List<Rect> boxes = new List<Rect>();

        public static void Box(Rect position, GUIContent content, GUIStyle style) => boxes.Add(position);
    }

    public class GUIContent
    {
        public static readonly GUIContent none = new GUIContent();
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class Texture2D : Object
    {
        /// <summary>Textures made and not yet destroyed.</summary>
        public static int live;
        readonly int width;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            pixels = new Color[width * height];
            live++;
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

        public void Apply() { }
    }

    /// <summary>
    /// The engine's part: one scene, frames of 0.02 s, and the contacts that 2D physics would report.
    /// Messages are the scripts' own methods, called by name as Unity does.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> added = new List<MonoBehaviour>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly List<(IEnumerator routine, float due)> coroutines = new List<(IEnumerator, float)>();

        /// <summary>Empties the scene and starts time again at 0.</summary>
        public static void Clear()
        {
            objects.Clear();
            added.Clear();
            destroys.Clear();
            coroutines.Clear();
            GUI.boxes.Clear();
            Time.time = 0;
            Application.loadedLevelName = null;
            Texture2D.live = 0;
        }

        public static void Frame()
        {
            List<MonoBehaviour> starting = added.ToList();
            added.Clear();
            starting.ForEach(script => Send(script, "Awake"));
            starting.ForEach(script => Send(script, "Start"));
            Time.time += Time.deltaTime;
            Scripts().ForEach(script => Send(script, "Update"));
            Scripts().ForEach(script => Send(script, "FixedUpdate"));
            GUI.boxes.Clear();
            Scripts().ForEach(script => Send(script, "OnGUI"));
            List<(IEnumerator routine, float due)> waking = coroutines.FindAll(c => c.due <= Time.time);
            coroutines.RemoveAll(c => c.due <= Time.time);
            waking.ForEach(c => Resume(c.routine));
            destroys.FindAll(d => d.due <= Time.time).ForEach(d => objects.Remove(d.obj as GameObject));
            Texture2D.live -= destroys.Count(d => d.due <= Time.time && d.obj is Texture2D);
            destroys.RemoveAll(d => d.due <= Time.time);
        }

        /// <summary>Two objects' colliders meet: unless either is disabled, each object's scripts hear of the other.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled)
            {
                return;
            }
            a.components.OfType<MonoBehaviour>().ToList().ForEach(script => Send(script, "OnTriggerEnter2D", colliderB));
            b.components.OfType<MonoBehaviour>().ToList().ForEach(script => Send(script, "OnTriggerEnter2D", colliderA));
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds holds it until its time is up.</summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static List<MonoBehaviour> Scripts() =>
            objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(script => script.enabled).ToList();

        static void Send(MonoBehaviour script, string message, params object[] args) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}
