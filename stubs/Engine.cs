// Stand-in for the Unity engine, which is not on these machines: the objects, components and
// transforms that the game's scripts use. As in Unity, == takes a destroyed object for null, and a
// destroyed object's transform can no longer be reached.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool nullA = a is null || a.destroyed, nullB = b is null || b.destroyed;
            return nullA || nullB ? nullA == nullB : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Both overloads cast to GameObject, so passing a component throws InvalidCastException
        /// here. Unity instead copies the component's whole object and returns the copied
        /// component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = ((GameObject)(Object)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Host.Clone((GameObject)(Object)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        /// <summary>Destroys obj at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!(obj is null)) { Host.destroys.Add((obj, Time.time + t)); }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Host.objects.Add(this);
            own = AddComponent<Transform>();
        }

        internal readonly Transform own;
        public Transform transform { get { if (destroyed) { throw new NullReferenceException(name + " has been destroyed"); } return own; } }
        public bool activeSelf { get { return active; } }

        /// <summary>In the scene (not destroyed, not part of a prefab) and active with all its parents.</summary>
        internal bool Live { get { return !destroyed && active && (transform.par is null ? !prefab : transform.par.gameObject.Live); } }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Host.components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) { if (c is T found && !c.destroyed) { return found; } }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found != null || transform.par is null ? found : transform.par.gameObject.GetComponentInParent<T>();
        }

        /// <summary>
        /// Any string works here, and a tag with no match gives null, unlike Unity, which throws
        /// for a tag not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.FindAll(g => g.tag == tag && g.Live).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>Position and rotation relative to the parent; children move and turn with it. No scale.</summary>
    public class Transform : Component
    {
        internal Vector3 local;
        internal Quaternion localRot = Quaternion.identity;
        internal Transform par;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 position
        {
            get { return par is null ? local : par.position + par.rotation * local; }
            set { local = par is null ? value : Quaternion.Inverse(par.rotation) * (value - par.position); }
        }

        public Quaternion rotation
        {
            get { return par is null ? localRot : par.rotation * localRot; }
            set { localRot = par is null ? value : Quaternion.Inverse(par.rotation) * value; }
        }

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return par; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (!(par is null)) { par.children.Remove(this); }
                par = value;
                if (!(value is null)) { value.children.Add(this); }
                position = p;
                rotation = r;
            }
        }

        public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }
}
