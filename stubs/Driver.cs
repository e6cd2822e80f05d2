// Not a Unity API: the host's side of the stand-in engine, for the example and the tests. It holds
// the scenes in build order, plays one frame at a time at a fixed step with a click, a key press
// or a collision, and records what a player would see (the GUI calls of the last frame) and hear
// or notice (the events).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Driver
    {
        /// <summary>
        /// Seconds of game time in one frame.
        /// </summary>
        public static float step = 0.02f;
        /// <summary>
        /// What a player would hear or notice, in order, until cleared.
        /// </summary>
        public static readonly List<string> events = new List<string>();
        /// <summary>
        /// The GUI calls of the last frame's drawing pass, a line each: call, rect, picture or text.
        /// </summary>
        public static readonly List<string> screen = new List<string>();
        public static bool quit { get; internal set; }

        internal static (string name, Action build)[] scenes;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static int frame;
        internal static int? pendingLevel;
        internal static AsyncOperation loading;
        internal static float levelLoadTime;
        internal static Vector2? click;
        internal static KeyCode? key;
        internal static bool drawing;
        static double clock;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Starts the game anew on a screen of this size: time 0, no preferences, scene 0 loaded.
        /// </summary>
        public static void Start((string name, Action build)[] buildScenes, int width, int height)
        {
            scenes = buildScenes;
            Screen.width = width;
            Screen.height = height;
            Time.time = 0;
            Time.timeScale = 1;
            clock = frame = 0;
            quit = false;
            loading = null;
            pendingLevel = null;
            destroys.Clear();
            PlayerPrefs.values.Clear();
            events.Clear();
            screen.Clear();
            Load(0);
        }

        /// <summary>
        /// Plays one frame. A collision of a bullet (an object tagged "Bullet" that takes no other
        /// part in the scene) with hit comes first, as physics does; then Start where it is due,
        /// Update, invokes, coroutines, rendering and GUI; destroys and a level load end it.
        /// </summary>
        public static void Frame(Vector2? clickAt = null, KeyCode? keyDown = null, GameObject hit = null)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            Time.time = (float)(clock += Time.deltaTime);
            key = keyDown;
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            if (hit)
            {
                var bullet = new GameObject("Bullet") { tag = "Bullet" };
                objects.Remove(bullet);
                Broadcast(hit.components.OfType<MonoBehaviour>().ToList(), "OnCollisionEnter", new Collision { other = bullet.transform });
            }
            foreach (var script in scripts.Where(s => Live(s) && !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            Broadcast(scripts, "Update");
            foreach (var script in scripts.Where(Live))
                script.RunInvokes();
            foreach (var script in scripts.Where(Live))
                script.RunCoroutines();
            foreach (var camera in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c).ToList())
            {
                Camera.current = camera;
                Broadcast(scripts, "OnWillRenderObject");
            }
            Camera.current = null;
            if (clickAt != null)
            {
                click = clickAt;
                Broadcast(scripts, "OnGUI");
                click = null;
            }
            screen.Clear();
            drawing = true;
            Broadcast(scripts, "OnGUI");
            drawing = false;
            EndFrame();
        }

        /// <summary>
        /// The object of the loaded scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        internal static void Event(string text)
        {
            events.Add(text);
        }

        internal static int IndexOf(string sceneName)
        {
            return Array.FindIndex(scenes, s => s.name == sceneName);
        }

        /// <summary>
        /// Calls the script's method of that name, private ones too, if it has one.
        /// </summary>
        internal static object Send(MonoBehaviour script, string name, params object[] args)
        {
            var key = (script.GetType(), name);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static bool Live(MonoBehaviour script)
        {
            return script && script.gameObject.activeInHierarchy;
        }

        static void Broadcast(List<MonoBehaviour> scripts, string message, params object[] args)
        {
            foreach (var script in scripts)
            {
                if (Live(script) && script.started)
                    Send(script, message, args);
            }
        }

        static void EndFrame()
        {
            foreach (var (obj, due) in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove((obj, due));
                if (!obj)
                    continue;
                Remove((GameObject)obj);
                Event("destroyed: " + obj.name);
            }
            if (loading != null && loading.frame < frame)
            {
                loading.progress = 1;
                pendingLevel = loading.level;
                loading = null;
            }
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            objects.Remove(gameObject);
        }

        static void Load(int level)
        {
            objects.ToList().ForEach(Remove);
            Application.loadedLevel = level;
            levelLoadTime = Time.time;
            scenes[level].build();
            Event("scene loaded: " + scenes[level].name);
        }
    }
}
