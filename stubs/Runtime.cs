// Stand-in for Unity's runtime services (UnityEngine): time, screen, input, the immediate-mode
// GUI, resources, player preferences, scene loading, coroutine waits, the Android handheld and
// Java bridge. Only the members the game's scripts call; the GUI draws into the Driver's screen.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Seconds since the game started, as of this frame.
        /// </summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;

        public static float timeSinceLevelLoad { get { return time - Driver.levelLoadTime; } }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// True in the frame in which the key was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Driver.key == key;
        }
    }

    /// <summary>
    /// Immediate-mode GUI. A button returns true in the click pass when the click falls in it; it
    /// takes the click, so no later button gets it. The drawing pass lists each call on the screen.
    /// </summary>
    public static class GUI
    {
        public static GUISkin skin;
        static Vector2 origin;
        static readonly Stack<Vector2> groups = new Stack<Vector2>();

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", position, style.normal.background ? style.normal.background.name : text);
            if (Driver.click == null || !Place(position).Contains(Driver.click.Value))
                return false;
            Driver.click = null;
            return true;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("DrawTexture", position, image ? image.name : "");
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            DrawTexture(position, image);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Draw("Box", position, text);
        }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            Draw("VerticalSlider", position, value.ToString());
            return value;
        }

        /// <summary>
        /// Rects until EndGroup are relative to this group's corner.
        /// </summary>
        public static void BeginGroup(Rect position)
        {
            groups.Push(origin);
            origin = new Vector2(origin.x + position.x, origin.y + position.y);
        }

        public static void EndGroup()
        {
            origin = groups.Pop();
        }

        static Rect Place(Rect position)
        {
            return new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height);
        }

        static void Draw(string call, Rect position, string what)
        {
            var r = Place(position);
            if (Driver.drawing)
                Driver.screen.Add(string.Format("{0} ({1:0.##},{2:0.##},{3:0.##},{4:0.##}) {5}", call, r.x, r.y, r.width, r.height, what));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The file at path under Resources/: a .png gives a Texture2D, a .ttf a Font, each named
        /// after the file; none gives null.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
                return new Texture2D { name = Path.GetFileName(path) };
            if (File.Exists(file + ".ttf"))
                return new Font { name = Path.GetFileName(path) };
            return null;
        }
    }

    /// <summary>
    /// Player preferences, kept in memory while the game runs; each write is an event.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Driver.Event("PlayerPrefs " + key + " = " + value);
        }

        /// <summary>
        /// The value under key, or 0 where none was written.
        /// </summary>
        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void Save() { }
    }

    /// <summary>
    /// Scene loading by build index or name, at the end of the frame; the store page and quitting
    /// are events.
    /// </summary>
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return Driver.scenes[loadedLevel].name; } }

        public static void LoadLevel(int index)
        {
            Driver.pendingLevel = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Driver.IndexOf(name));
        }

        /// <summary>
        /// Loads the scene at the end of the next frame, when the operation's progress becomes 1.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Driver.loading = new AsyncOperation { level = Driver.IndexOf(name), frame = Driver.frame };
        }

        public static void OpenURL(string url)
        {
            Driver.Event("URL opened: " + url);
        }

        public static void Quit()
        {
            Driver.quit = true;
            Driver.Event("quit");
        }
    }

    public class AsyncOperation
    {
        public float progress;
        internal int level, frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The phone; showing its activity indicator is an event.
    /// </summary>
    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Handheld.style = style;
        }

        public static void StartActivityIndicator()
        {
            Driver.Event("activity indicator: " + style);
        }
    }

    /// <summary>
    /// Bridge to an Android Java class: here it creates the C# class whose full name is the Java
    /// class name and calls its methods by name.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly object target;

        public AndroidJavaObject(string className, params object[] args)
        {
            target = Activator.CreateInstance(typeof(AndroidJavaObject).Assembly.GetType(className, true), args);
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)target.GetType().GetMethod(methodName).Invoke(target, args);
        }
    }
}
