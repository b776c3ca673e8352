// Stand-in for the Unity engine's physics (Unity is not on these machines): rigidbodies moved by the
// forces added to them, sphere colliders that report overlaps (triggers) and contacts (solid ones),
// and line casts. No gravity, and no contact response.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        internal Vector3 force;

        public void AddRelativeForce(float x, float y, float z) { force = force + transform.rotation * new Vector3(x, y, z); }
    }

    /// <summary>A sphere around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>The nearest collider on the segment, on a layer in layerMask; one the segment starts in is not hit.</summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = -1)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = (end - start).normalized;
            float nearest = (end - start).magnitude;
            foreach (Collider c in Host.Live<Collider>())
            {
                Vector3 m = start - c.transform.position;
                float b = Vector3.Dot(m, dir), q = Vector3.Dot(m, m) - c.radius * c.radius;
                float t = -b - (float)System.Math.Sqrt(b * b - q);
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && q > 0 && t >= 0 && t <= nearest)
                {
                    nearest = t;
                    hitInfo.collider = c;
                    hitInfo.point = start + dir * t;
                }
            }
            return !(hitInfo.collider is null);
        }

        /// <summary>One step: forces move the rigidbodies, then overlaps and contacts are reported.</summary>
        internal static void Step()
        {
            foreach (Rigidbody rb in Host.Live<Rigidbody>())
            {
                rb.velocity = rb.velocity + rb.force * (Time.deltaTime / rb.mass);
                rb.force = new Vector3();
                rb.transform.position = rb.transform.position + rb.velocity * Time.deltaTime;
            }
            Collider[] all = Host.Live<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) { continue; }
                    now.Add((a, b));
                    bool enter = !touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (enter) { Both("OnTriggerEnter", a, b, b, a); }
                        Both("OnTriggerStay", a, b, b, a);
                    }
                    else if (enter && (a.GetComponentInParent<Rigidbody>() != null || b.GetComponentInParent<Rigidbody>() != null))
                    {
                        Both("OnCollisionEnter", a, b, new Collision { collider = b }, new Collision { collider = a });
                    }
                }
            }
            touching = now;
        }

        static void Both(string method, Collider a, Collider b, object toA, object toB)
        {
            Host.Send(a.gameObject, method, toA);
            Host.Send(b.gameObject, method, toB);
        }
    }
}
