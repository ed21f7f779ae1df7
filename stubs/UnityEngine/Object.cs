// Plain stand-in for the Unity engine (not Unity's code): objects, components, the hierarchy and the other engine services the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { DontRequireReceiver }

    public class Object
    {
        public string name = "";
        internal bool destroyed;

        // A destroyed object is false, as in Unity.
        public static implicit operator bool(Object o) => !(o is null || o.destroyed);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineHost.Instantiate(original, position, rotation);
        public static void Destroy(Object obj) => EngineHost.Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => EngineHost.Destroy(obj, t);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        /// <summary>
        /// This stub accepts any string as a tag, with no check; Unity throws when a tag is set
        /// that is not defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        // In the loop: not destroyed, and neither it nor a parent is a prefab.
        internal bool live => !destroyed && !prefab && (transform.parent is null || transform.parent.gameObject.live);

        public T AddComponent<T>() where T : Component, new()
        {
            // This stub calls no Awake or OnEnable here, unlike Unity, which runs Awake inside
            // AddComponent on an active object. The component also copies the object's name once,
            // where Unity's component name follows the GameObject's.
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // Itself first, then its children that are no prefabs.
        public T GetComponentInChildren<T>() where T : Component
        {
            var own = GetComponent<T>();
            if (own) return own;
            foreach (var child in transform.children)
                if (!child.gameObject.prefab && child.GetComponentInChildren<T>() is T c && c) return c;
            return null;
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            for (var t = transform; t; t = t.parent)
                foreach (var c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour) EngineHost.Send(c, methodName, value);
        }

        internal Component Copy() => (Component)MemberwiseClone();
        // Called on a copy made by Instantiate, to copy state that must not be shared.
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;

        // Keeps the world position and rotation, as Unity's parent does.
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parentT is null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }

        public Quaternion rotation
        {
            get => parentT is null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Transform root => parentT is null ? this : parentT.root;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void DetachChildren() { foreach (var c in children.ToArray()) c.parent = null; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        // Unity draws it in the editor's scene view only; a game shows nothing.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Screen
    {
        /// <summary>
        /// This stub fixes the screen at 1024 by 600, where Unity gives the real size of the window
        /// or device.
        /// </summary>
        public static int width => 1024;
        public static int height => 600;
    }

    public class Material : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    // Finds an asset under a Resources folder copied beside the program.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var found)) return found;
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            // Any file found loads as an empty Texture2D named after the file, and a missing one
            // as null. Unity instead loads the asset as its own type.
            return loaded[path] = file is null ? null : new Texture2D { name = Path.GetFileNameWithoutExtension(file) };
        }
    }
}
