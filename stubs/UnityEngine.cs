// A stand-in for the Unity engine, not Unity: only what src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    // Only the turn about z counts; the zero quaternion is no turn.
    public struct Quaternion
    {
        public float z, w;

        public Quaternion(float x, float y, float z, float w) => (this.z, this.w) = (z, w);

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(0f, 0f, (float)Math.Sin(z * Math.PI / 360), (float)Math.Cos(z * Math.PI / 360));

        public Vector3 eulerAngles => new Vector3(0f, 0f, (float)(Math.Atan2(z, w) * 360 / Math.PI));
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation;
    }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components)
            {
                // Components are made new with default fields, unlike Unity, whose Instantiate
                // copies the original's field values.
                copy.Add((Component)Activator.CreateInstance(c.GetType()));
            }
            return copy;
        }

        // Gone at the end of the frame, or t seconds later.
        public static void Destroy(GameObject obj, float t = 0f) => Engine.At(t, 0f, obj, () => Engine.objects.Remove(obj));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.At(time, repeatRate, gameObject, () => Call(methodName));
    }

    public class GameObject : Object
    {
        public string name;
        public string tag;
        public Transform transform = new();
        internal List<Component> components = new();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName, object value) =>
            components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(methodName, value));

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public enum KeyCode { Space, S, A, W, D }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> down = new();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    // The screen is measured in world units around the camera.
    public class Camera : Component
    {
        public static Camera main;

        /// <summary>
        /// Only adds the camera's position, unlike Unity, which maps pixel coordinates through the
        /// camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position + transform.position;
    }

    // A frame is one step of 0.02 s: Start once, FixedUpdate, the physics, Update, the timers due.
    public static class Engine
    {
        static int frames;
        public static float time => frames * 0.02f;
        public static List<GameObject> objects = new();
        static List<(float due, float rate, GameObject owner, Action act)> timers = new();

        internal static void At(float delay, float rate, GameObject owner, Action act) => timers.Add((time + delay, rate, owner, act));

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame(Action physics)
        {
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            Behaviours().ForEach(b => b.Call("FixedUpdate"));
            physics();
            Behaviours().ForEach(b => b.Call("Update"));
            Input.down.Clear();
            frames++;
            var due = timers.Where(t => t.due <= time + 0.001f).ToList();
            timers.RemoveAll(t => due.Contains(t) || !objects.Contains(t.owner));
            foreach (var t in due.Where(t => objects.Contains(t.owner)))
            {
                t.act();
                if (t.rate > 0f)
                {
                    timers.Add((t.due + t.rate, t.rate, t.owner, t.act));
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
}
