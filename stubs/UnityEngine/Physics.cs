// Plain stand-in for the Unity engine (not Unity's code): box colliders, rays, rigid bodies and their collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
        public float dynamicFriction = 0.6f;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public PhysicMaterial material { get; } = new PhysicMaterial();

        // The rigid body on its object or on the nearest parent that has one.
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r && r) return r;
                return null;
            }
        }

        internal virtual bool Intersect(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal) { distance = 0; normal = Vector3.zero; return false; }
        internal virtual Vector3 ClosestPoint(Vector3 point) => transform.position;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        Vector3 ToLocal(Vector3 point) => Quaternion.Inverse(transform.rotation) * (point - transform.position);

        // A ray that starts inside the box does not hit it.
        internal override bool Intersect(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Vector3 o = ToLocal(origin), d = Quaternion.Inverse(transform.rotation) * direction, half = size / 2;
            distance = 0;
            normal = Vector3.zero;
            if (Math.Abs(o.x) <= half.x && Math.Abs(o.y) <= half.y && Math.Abs(o.z) <= half.z) return false;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > near) { near = t1; axis = i; }
                far = Math.Min(far, t2);
            }
            if (near > far || near < 0) return false;
            distance = near;
            var n = new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * -Math.Sign(d[axis]);
            normal = transform.rotation * n;
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 point)
        {
            Vector3 l = ToLocal(point), half = size / 2;
            var c = new Vector3(Mathf.Clamp(l.x, -half.x, half.x), Mathf.Clamp(l.y, -half.y, half.y), Mathf.Clamp(l.z, -half.z, half.z));
            return transform.position + transform.rotation * c;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Rigidbody rigidbody => collider ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody ? rigidbody.transform : collider ? collider.transform : null;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity = Vector3.zero;
        Collider touching;

        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            // Only the velocity changes and the position is ignored, so no spin results. Unity
            // also applies the torque from the offset.
            if (!isKinematic) velocity = velocity + force / mass * Physics.step;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float d = away.magnitude;
            if (!isKinematic && d <= explosionRadius)
                velocity = velocity + away.normalized * (explosionForce * (1 - d / explosionRadius) / mass * Physics.step);
        }

        internal IEnumerable<Collider> colliders => Physics.All().Where(c => c.attachedRigidbody == this);

        public Vector3 ClosestPointOnBounds(Vector3 position) =>
            colliders.Select(c => c.ClosestPoint(position)).DefaultIfEmpty(transform.position).MinBy(p => Vector3.Distance(p, position));

        // One fixed step: gravity, then a sweep along the motion so that a fast body cannot pass through a collider.
        internal void Step()
        {
            if (isKinematic) return;
            velocity = velocity + new Vector3(0, -9.81f, 0) * Physics.step;
            Vector3 move = velocity * Physics.step;
            if (move.magnitude < 1e-6f) return;
            if (!Physics.Cast(transform.position, move, move.magnitude, this, out var hit))
            {
                transform.position = transform.position + move;
                return;
            }
            transform.position = hit.point - move.normalized * 0.01f;
            // The body stops dead, with no bounce, friction or rotation such as Unity's solver
            // gives.
            velocity = Vector3.zero;
            // OnCollisionEnter goes out only when this collider differs from the one this body
            // last hit. No OnCollisionStay or OnCollisionExit is ever sent, unlike Unity.
            if (hit.collider == touching) return;
            touching = hit.collider;
            var contact = new[] { new ContactPoint { point = hit.point, normal = hit.normal } };
            EngineHost.SendAll(gameObject, "OnCollisionEnter", new Collision { contacts = contact });
            var back = new Collision { contacts = new[] { new ContactPoint { point = hit.point, normal = -hit.normal } } };
            EngineHost.SendAll(hit.collider.gameObject, "OnCollisionEnter", back);
            if (hit.rigidbody && hit.rigidbody.gameObject != hit.collider.gameObject) EngineHost.SendAll(hit.rigidbody.gameObject, "OnCollisionEnter", back);
        }
    }

    public static class Physics
    {
        internal const float step = 0.02f;
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<Collider> All() => EngineHost.Live().SelectMany(o => o.components.OfType<Collider>()).Where(c => !c.destroyed && c.enabled);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Cast(origin, direction, float.PositiveInfinity, null, out hitInfo);

        // The nearest hit along the ray; a moving body skips its own colliders and those it ignores.
        internal static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, Rigidbody self, out RaycastHit hitInfo)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            var own = self ? self.colliders.ToList() : new List<Collider>();
            foreach (var c in All())
            {
                if (own.Contains(c) || own.Any(o => ignored.Contains((o, c)))) continue;
                if (c.Intersect(origin, d, out float distance, out Vector3 normal) && distance <= maxDistance && (!hitInfo.collider || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { point = origin + d * distance, normal = normal, distance = distance, collider = c };
            }
            return hitInfo.collider;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => All().Where(c => Vector3.Distance(c.ClosestPoint(position), position) <= radius).ToArray();

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        internal static void Reset() => ignored.Clear();
    }
}
