// Plain stand-in for the Unity engine (not Unity's code). EngineHost is no Unity API: it is the host-facing entry
// for the start and the tests, that runs the player loop frame by frame, feeds touches and keys, makes prefabs,
// and gives back what the last frame drew, the sounds started and the view of the main camera.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;

        // What the last frame drew, one line an item.
        public static readonly List<string> Drawn = new List<string>();
        // Sounds and particle bursts as they start, until the host clears them.
        public static readonly List<string> Events = new List<string>();

        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            touches.Clear();
            keys.Clear();
            Drawn.Clear();
            Events.Clear();
            Time.time = Time.deltaTime = fixedTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            RenderSettings.skybox = null;
            Physics.Reset();
            PlayerPrefs.Reload();
        }

        public static void Seed(int seed) => Random.generator = new System.Random(seed);

        // A prefab and its children stay out of the loop; Instantiate makes a live copy.
        public static void MakePrefab(GameObject gameObject) => gameObject.prefab = true;

        // Finger id down at, or moved to, the screen point x, y counted from the top left.
        public static void Touch(int id, float x, float y)
        {
            var p = new Vector2(x, Screen.height - y);
            int i = touches.FindIndex(t => t.fingerId == id);
            if (i < 0)
            {
                touches.Add(new Touch { fingerId = id, position = p, phase = TouchPhase.Began });
                return;
            }
            var touch = touches[i];
            touch.deltaPosition = p - touch.position;
            touch.position = p;
            if (touch.phase != TouchPhase.Began) touch.phase = TouchPhase.Moved;
            touches[i] = touch;
        }

        public static void Lift(int id)
        {
            int i = touches.FindIndex(t => t.fingerId == id);
            if (i < 0) return;
            var touch = touches[i];
            touch.phase = TouchPhase.Ended;
            touch.deltaPosition = new Vector2(0, 0);
            touches[i] = touch;
        }

        // Held for the next frame.
        public static void Key(KeyCode key) => keys.Add(key);

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.live).ToList();

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // One frame of the player loop, dt seconds long before Time.timeScale.
        public static void Frame(float dt)
        {
            Time.frameCount++;
            float scaled = dt * Time.timeScale, now = Time.time + scaled;
            Time.time = now;
            Time.deltaTime = scaled;
            foreach (var b in Behaviours().Where(b => !b.awoken)) Awake(b);
            foreach (var b in Behaviours().Where(b => !b.started && b.enabled && !b.destroyed))
            {
                b.started = true;
                Send(b, "Start");
            }
            while (fixedTime + Physics.step <= now)
            {
                fixedTime += Physics.step;
                Time.time = fixedTime;
                Time.deltaTime = Physics.step;
                Call("FixedUpdate");
                foreach (var body in Live().SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
                    if (!body.destroyed && body.gameObject.live) body.Step();
            }
            Time.time = now;
            Time.deltaTime = scaled;
            Call("Update");
            RunInvokes();
            foreach (var a in Live().SelectMany(o => o.components.OfType<Animation>()))
                if (a.enabled) a.Advance(scaled);
            Drawn.Clear();
            // OnGUI runs once a frame here, after Update and the invokes. Unity calls it at least
            // twice a frame, for layout and for repaint, and once more for each input event.
            Call("OnGUI");
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
            keys.Clear();
            // Destroys that are due run only now, after OnGUI, so an object destroyed this frame
            // still draws. Unity destroys after the Update loop and before rendering.
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
        }

        static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
        }

        static void Call(string method)
        {
            foreach (var b in Behaviours())
                if (b.started && b.enabled && !b.destroyed && b.gameObject.live) Send(b, method);
        }

        static void RunInvokes()
        {
            while (true)
            {
                var due = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList();
                if (due.Count == 0) return;
                invokes.Remove(due[0]);
                if (!due[0].behaviour.destroyed) Send(due[0].behaviour, due[0].method);
            }
        }

        internal static void Send(Component c, string method, params object[] args)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method);
            if (m is null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void SendAll(GameObject gameObject, string method, object arg)
        {
            foreach (var c in gameObject.components.OfType<MonoBehaviour>().ToList()) Send(c, method, arg);
        }

        // A deep copy of the object, its children and their components; references inside the copied hierarchy point at the copies.
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = Clone(source, null, map);
            copy.prefab = false;
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
            foreach (var b in map.Values.OfType<MonoBehaviour>().ToList())
                if (b.gameObject.live && !b.awoken) Awake(b);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, prefab = source.prefab };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var k = c.Copy();
                k.gameObject = copy;
                k.Cloned();
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        // The script's own fields, as Unity copies serialized ones: arrays by value, references into the copy remapped.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            // Every instance field declared outside the engine assembly is walked, private and
            // non-serialized ones included. Unity carries over and remaps only serialized fields,
            // so a private reference into the hierarchy points at the copy here but is not carried
            // over in Unity.
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    if (v is Array a)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) copy.SetValue(ne, i);
                        f.SetValue(c, copy);
                    }
                }
        }

        // Takes effect at the end of the frame, after delay seconds of game time.
        internal static void Destroy(Object target, float delay)
        {
            if (target) destroys.Add((target, Time.time + delay));
        }

        static void DestroyNow(Object target)
        {
            if (!target) return;
            // Destroying a Transform on its own does nothing here, where Unity refuses it with an
            // error.
            if (target is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.parent = null;
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (target is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // Each enabled renderer in front of the main camera, by its object's name, at the screen point (from the top left) where the camera shows it.
        public static IEnumerable<string> View()
        {
            var cam = Camera.main;
            if (!cam) yield break;
            Transform eye = cam.transform;
            float focal = Screen.height / 2f / (float)Math.Tan(cam.fieldOfView * Math.PI / 360);
            foreach (var r in Live().SelectMany(o => o.components.OfType<Renderer>()).Where(r => r.enabled))
            {
                Vector3 p = Quaternion.Inverse(eye.rotation) * (r.transform.position - eye.position);
                if (p.z <= 0.01f) continue;
                float x = Screen.width / 2f + p.x * focal / p.z, y = Screen.height / 2f - p.y * focal / p.z;
                if (x >= 0 && x < Screen.width && y >= 0 && y < Screen.height) yield return $"view {r.gameObject.name} at {x:0},{y:0}";
            }
        }
    }
}
