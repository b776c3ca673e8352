// Stand-in for the Unity engine's host, which is not on these machines: it runs frames as Unity does
// (Start, FixedUpdate, a physics step with its messages, Update, LateUpdate, then the due destroys)
// and holds the input, time, files and resources that the scripts read. Tests, the example and runs
// drive it through Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each Frame runs exactly one FixedUpdate per Update, and the fixed 0.02-second step also
    /// serves as deltaTime. In Unity, Update sees the real frame time and FixedUpdate runs as often
    /// as the elapsed time calls for.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame()
        {
            Run("Start", true);
            Run("FixedUpdate", false);
            Physics.Step();
            Run("Update", false);
            Run("LateUpdate", false);
            foreach ((Object obj, float time) due in destroys.ToArray())
            {
                if (due.time <= Time.time) { destroys.Remove(due); Kill(due.obj); }
            }
            Time.time += Time.deltaTime;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) { Frame(); }
        }

        public static void Hold(KeyCode key) { keys.Add(key); }
        public static void Release(KeyCode key) { keys.Remove(key); }

        /// <summary>Takes go and its children out of the scene: no calls, not found by tag; Instantiate copies it in.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        /// <summary>What Resources.Load(path, type) returns.</summary>
        public static void Register(string path, Object asset) { assets[path] = asset; }

        /// <summary>Empties the scene, the resources and the input.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) { Kill(go); }
            destroys.Clear();
            keys.Clear();
            assets.Clear();
            Physics.touching.Clear();
            Input.mousePosition = Input.acceleration = new Vector3();
            Input.touches = new Touch[0];
            Input.touchSupported = false;
        }

        internal static T[] Live<T>() where T : Component
        {
            return components.OfType<T>().Where(c => c.gameObject.Live).ToArray();
        }

        static void Run(string method, bool start)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
            {
                if (mb.started != start && mb.enabled && mb.gameObject.Live)
                {
                    mb.started = true;
                    Call(mb, method, null);
                }
            }
        }

        /// <summary>Calls method, private or public, on each enabled script of a live go.</summary>
        internal static void Send(GameObject go, string method, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.enabled && go.Live) { Call(mb, method, arg); }
            }
        }

        static void Call(MonoBehaviour mb, string name, object arg)
        {
            if (!methods.TryGetValue((mb.GetType(), name), out MethodInfo m))
            {
                methods[(mb.GetType(), name)] = m = mb.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                m?.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(mb.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.own.children.ToArray()) { Kill(child.gameObject); }
                foreach (Component c in go.components) { c.destroyed = true; components.Remove(c); }
                if (!(go.own.par is null)) { go.own.par.children.Remove(go.own); }
                objects.Remove(go);
            }
            else if (obj is Component comp)
            {
                comp.gameObject.components.Remove(comp);
                components.Remove(comp);
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// Copies the hierarchy with its components and their fields; each copy gets arrays of its own,
        /// and references to objects inside the original point at their copies.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            f.SetValue(pair.Value, Remap(f.GetValue(c), map));
                        }
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.local = original.transform.local;
            copy.transform.localRot = original.transform.localRot;
            foreach (Component c in original.components)
            {
                if (c is Transform) { continue; }
                Component n = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in original.transform.children)
            {
                Transform t = CopyTree(child.gameObject, map).transform;
                t.par = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) { return copy; }
            if (value is Array a)
            {
                Array b = (Array)a.Clone();
                for (int i = 0; i < b.Length; i++) { b.SetValue(Remap(b.GetValue(i), map), i); }
                return b;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 0.02f;
    }

    /// <summary>The host sets the pointer, tilt and touches; keys are held through Host. A touch counts as Mouse0.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool touchSupported { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];

        public static bool GetKey(KeyCode key)
        {
            return Host.keys.Contains(key) || key == KeyCode.Mouse0 && touches.Length > 0;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    /// <summary>Nothing is rendered here, so drawn lines are not kept.</summary>
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Application
    {
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Assembly-CSharp");

        /// <summary>
        /// Unity's persistentDataPath is read-only; this one has a setter, and reading it creates
        /// the folder.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(path); return path; }
            set { path = value; }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Only assets given to Host.Register are found, whereas Unity loads from the project's
        /// Resources folders.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            return Host.assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
