// Stand-in for Unity's engine (UnityEngine): the objects, components and values that the game's
// scripts use, with only the members they call. It renders, plays and simulates nothing; what a
// player would see or hear is recorded by the Driver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of the engine's objects. Like Unity's, it tests false once null or destroyed.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Destroys obj at the end of the frame that is t seconds from now.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Driver.destroys.Add((obj, Time.time + t));
        }
    }

    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A script. Its messages (Awake, Start, Update, OnGUI...) are found by name by the Driver.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<(string method, float due, float repeat)> invokes = new List<(string, float, float)>();
        readonly List<(IEnumerator routine, float until, int frame)> routines = new List<(IEnumerator, float, int)>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        /// <summary>
        /// Calls the method in time seconds, then every repeatRate seconds when that is above 0.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add((methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Driver.Send(this, methodName));
        }

        /// <summary>
        /// Runs the routine to its first yield now, and on from there once what it yielded is over:
        /// a frame, a WaitForSeconds or an AsyncOperation.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            var wait = routine.Current as WaitForSeconds;
            routines.Add((routine, wait == null ? 0f : Time.time + wait.seconds, Driver.frame));
        }

        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }

        internal void RunInvokes()
        {
            for (int k; this && (k = invokes.FindIndex(i => i.due <= Time.time)) >= 0;)
            {
                var call = invokes[k];
                invokes.RemoveAt(k);
                if (call.repeat > 0)
                    invokes.Add((call.method, call.due + call.repeat, call.repeat));
                Driver.Send(this, call.method);
            }
        }

        internal void RunCoroutines()
        {
            foreach (var r in routines.ToArray())
            {
                var loading = r.routine.Current as AsyncOperation;
                if (r.frame < Driver.frame && r.until <= Time.time && (loading == null || loading.progress >= 1))
                {
                    routines.Remove(r);
                    StartCoroutine(r.routine);
                }
            }
        }
    }

    /// <summary>
    /// An object of the scene, made of components. A new one joins the loaded scene.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Driver.objects.Add(this);
        }

        public Transform transform { get; }

        internal bool activeInHierarchy
        {
            get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Adds the component with its public GUIStyle fields created, as Unity's deserialisation
        /// does, then sends it Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields())
            {
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
                    field.SetValue(component, new GUIStyle());
            }
            components.Add(component);
            if (component is MonoBehaviour script)
                Driver.Send(script, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Driver.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    /// <summary>
    /// Position, parent and facing of a game object.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        Vector3 forward = Vector3.forward;

        /// <summary>
        /// Turns the object to face the target.
        /// </summary>
        public void LookAt(Transform target)
        {
            var to = target.position - position;
            if (to.magnitude > 0)
                forward = to * (1 / to.magnitude);
        }

        /// <summary>
        /// Moves the object along its own axes: z forward, x to its right, y up.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            var right = flat > 0 ? new Vector3(forward.z / flat, 0, -forward.x / flat) : new Vector3(1, 0, 0);
            var up = new Vector3(forward.y * right.z - forward.z * right.y, forward.z * right.x - forward.x * right.z, forward.x * right.y - forward.y * right.x);
            position = position + right * translation.x + up * translation.y + forward * translation.z;
        }
    }

    /// <summary>
    /// A camera; current is the one rendering while OnWillRenderObject is sent.
    /// </summary>
    public class Camera : Component
    {
        public static Camera current { get; internal set; }
    }

    /// <summary>
    /// A sound on a game object; playing and stopping it are events.
    /// </summary>
    public class AudioSource : Component
    {
        public void Play()
        {
            Driver.Event("audio played: " + gameObject.name);
        }

        public void Stop()
        {
            Driver.Event("audio stopped: " + gameObject.name);
        }
    }

    /// <summary>
    /// The animations of a game object; playing one is an event.
    /// </summary>
    public class Animation : Component
    {
        public void Play(string animation, PlayMode mode)
        {
            Driver.Event("animation played: " + gameObject.name + " " + animation);
        }
    }

    /// <summary>
    /// A contact that OnCollisionEnter receives; other is the object that came into contact.
    /// </summary>
    public class Collision
    {
        public Component other;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class GUISkin : Object { }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public int fontSize;
        public Font font;
        public FontStyle fontStyle;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        internal bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        /// <summary>
        /// Moves current toward target by at most maxDistanceDelta, stopping on it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return value < 0 ? 0 : value > 1 ? 1 : value;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// A number from min up to max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    /// <summary>
    /// Marks a script that Unity also runs in the editor; it changes nothing here.
    /// </summary>
    public class ExecuteInEditMode : Attribute { }

    public enum FontStyle { Bold }

    public enum ScaleMode { ScaleAndCrop }

    public enum PlayMode { StopAll }

    public enum KeyCode { Escape }

    public enum AndroidActivityIndicatorStyle { Large }
}
