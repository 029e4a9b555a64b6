// Stand-in for the Unity engine, which cannot run here: plain rigid bodies, axis-aligned overlaps
// and raycasts, and solid pairs pushed apart without bounce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal, Ignore, Collide
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float drag;
        /// <summary>
        /// Fixed at Unity's default of 0.05, where Unity lets each body set its own angular drag.
        /// </summary>
        const float angularDrag = 0.05f;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic)
            {
                velocity = velocity + force / mass * Time.deltaTime;
            }
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic)
            {
                // Divides by mass, where Unity divides torque by the body's inertia tensor.
                angularVelocity = angularVelocity + torque / mass * Time.deltaTime;
            }
        }

        internal void Integrate(float dt)
        {
            if (isKinematic)
            {
                return;
            }
            if (useGravity)
            {
                // Always Unity's default gravity; this stub has no Physics.gravity to change it.
                velocity = velocity + new Vector3(0f, -9.81f, 0f) * dt;
            }
            velocity = velocity * Mathf.Max(0f, 1f - drag * dt);
            angularVelocity = angularVelocity * Mathf.Max(0f, 1f - angularDrag * dt);
            position = position + velocity * dt;
            transform.rotation = Quaternion.Euler(angularVelocity * (Mathf.Rad2Deg * dt)) * transform.rotation;
        }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        public Rigidbody attachedRigidbody
        {
            get { return gameObject.GetComponentInParent<Rigidbody>(); }
        }

        // World-space axis-aligned bounds.
        internal abstract Vector3 Min { get; }
        internal abstract Vector3 Max { get; }

        // The bounds first, which cheaply rule out most pairs; then the shapes themselves.
        internal static bool Overlap(Shape a, Shape b)
        {
            if (a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y || a.min.z > b.max.z || b.min.z > a.max.z)
            {
                return false;
            }
            return Physics.Contact(a, b, out _) >= 0f;
        }

        // Distance along a normalised ray to where it enters the shape; none if it starts inside.
        internal virtual float? Cast(Vector3 origin, Vector3 direction)
        {
            float enter = 0f, exit = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] min = { Min.x, Min.y, Min.z }, max = { Max.x, Max.y, Max.z };
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                inside &= o[i] > min[i] && o[i] < max[i];
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return inside || enter > exit ? (float?)null : enter;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        Vector3 Half
        {
            get
            {
                var s = Vector3.Scale(size, transform.lossyScale) / 2f;
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            }
        }

        /// <summary>
        /// Ignores the transform's rotation and has no centre offset, unlike Unity's box, which
        /// turns with its object.
        /// </summary>
        internal override Vector3 Min { get { return transform.position - Half; } }
        internal override Vector3 Max { get { return transform.position + Half; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get
            {
                var s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override Vector3 Min { get { return transform.position - Vector3.one * WorldRadius; } }
        internal override Vector3 Max { get { return transform.position + Vector3.one * WorldRadius; } }

        internal override float? Cast(Vector3 origin, Vector3 direction)
        {
            var offset = origin - transform.position;
            float r = WorldRadius, b = Vector3.Dot(offset, direction), c = offset.sqrMagnitude - r * r;
            float discriminant = b * b - c;
            if (c <= 0f || b > 0f || discriminant < 0f)
            {
                return null;
            }
            return -b - (float)Math.Sqrt(discriminant);
        }
    }

    // A collider's bounds for one physics step; radius is negative for boxes.
    internal struct Shape
    {
        internal Collider collider;
        internal Rigidbody body;
        internal Vector3 min;
        internal Vector3 max;
        internal Vector3 center;
        internal float radius;

        internal Shape(Collider c)
        {
            collider = c;
            body = c.attachedRigidbody;
            min = c.Min;
            max = c.Max;
            center = c.transform.position;
            var sphere = c as SphereCollider;
            radius = sphere != null ? sphere.WorldRadius : -1f;
        }

        // The point of these bounds nearest to the given one.
        internal Vector3 Nearest(Vector3 point)
        {
            return new Vector3(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y), Mathf.Clamp(point.z, min.z, max.z));
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }

        // The Rigidbody's transform where there is one, else the collider's.
        public Transform transform
        {
            get
            {
                var body = collider.attachedRigidbody;
                return body != null ? body.transform : collider.transform;
            }
        }
    }

    public static class Physics
    {
        static List<Tuple<Collider, Collider>> touching = new List<Tuple<Collider, Collider>>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = default(RaycastHit);
            var dir = direction.normalized;
            float best = maxDistance;
            foreach (var collider in Colliders())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) == 0 || (collider.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore))
                {
                    continue;
                }
                var distance = collider.Cast(origin, dir);
                if (distance.HasValue && distance.Value <= best)
                {
                    best = distance.Value;
                    hitInfo = new RaycastHit { point = origin + dir * best, collider = collider };
                }
            }
            return hitInfo.collider != null;
        }

        static List<Collider> Colliders()
        {
            return Host.LiveObjects().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        internal static void Reset()
        {
            touching.Clear();
        }

        // Moves the bodies, pushes apart the solid pairs that overlap, then sends enter and exit
        // messages for pairs that began or ended overlapping, with the speeds from before the push.
        internal static void Step(float dt)
        {
            foreach (var body in Host.LiveObjects().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                body.Integrate(dt);
            }

            var shapes = Colliders().Select(c => new Shape(c)).ToList();
            var now = new List<Tuple<Collider, Collider>>();
            for (int i = 0; i < shapes.Count; i++)
            {
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    Shape a = shapes[i], b = shapes[j];
                    if ((a.body != null || b.body != null) && a.body != b.body && Collider.Overlap(a, b))
                    {
                        now.Add(Tuple.Create(a.collider, b.collider));
                    }
                }
            }

            // Lists keep the order of the colliders, so that every run pushes and sends alike.
            HashSet<Tuple<Collider, Collider>> before = new HashSet<Tuple<Collider, Collider>>(touching), after = new HashSet<Tuple<Collider, Collider>>(now);
            var entered = now.Where(p => !before.Contains(p)).ToList();
            var hits = entered.Select(p => Tuple.Create(Hit(p.Item1, p.Item2), Hit(p.Item2, p.Item1))).ToList();
            foreach (var pair in now.Where(p => !p.Item1.isTrigger && !p.Item2.isTrigger))
            {
                Separate(new Shape(pair.Item1), new Shape(pair.Item2));
            }

            // Collision enters are sent even when neither body is dynamic, and no Stay or
            // OnCollisionExit messages are ever sent. Unity sends those Stay and exit messages,
            // and sends no collision messages when neither body is dynamic.
            for (int k = 0; k < entered.Count; k++)
            {
                var pair = entered[k];
                if (pair.Item1.isTrigger || pair.Item2.isTrigger)
                {
                    Send(pair.Item1, "OnTriggerEnter", pair.Item2);
                    Send(pair.Item2, "OnTriggerEnter", pair.Item1);
                }
                else
                {
                    Send(pair.Item1, "OnCollisionEnter", hits[k].Item1);
                    Send(pair.Item2, "OnCollisionEnter", hits[k].Item2);
                }
            }
            foreach (var pair in touching.Where(p => !after.Contains(p) && p.Item1 && p.Item2).ToList())
            {
                if (pair.Item1.isTrigger || pair.Item2.isTrigger)
                {
                    Send(pair.Item1, "OnTriggerExit", pair.Item2);
                    Send(pair.Item2, "OnTriggerExit", pair.Item1);
                }
            }
            touching = now;
        }

        // Pushes the pair apart along its normal and takes away the speed at which they approach
        // along it, each body by its share of the inverse mass; kinematic or missing bodies stay.
        static void Separate(Shape a, Shape b)
        {
            float wa = Weight(a.body), wb = Weight(b.body);
            Vector3 normal;
            float depth = Contact(a, b, out normal);
            if (wa + wb <= 0f || depth <= 0f)
            {
                return;
            }
            Vector3 velocityA = Velocity(a.body), velocityB = Velocity(b.body);
            float approach = Math.Max(0f, Vector3.Dot(velocityA - velocityB, normal));
            if (wa > 0f)
            {
                a.body.position = a.body.position - normal * (depth * wa / (wa + wb));
                a.body.velocity = velocityA - normal * (approach * wa / (wa + wb));
            }
            if (wb > 0f)
            {
                b.body.position = b.body.position + normal * (depth * wb / (wa + wb));
                b.body.velocity = velocityB + normal * (approach * wb / (wa + wb));
            }
        }

        static Vector3 Velocity(Rigidbody body)
        {
            return body != null ? body.velocity : Vector3.zero;
        }

        static float Weight(Rigidbody body)
        {
            return body != null && !body.isKinematic ? 1f / body.mass : 0f;
        }

        // How deep the pair overlaps (below zero where it does not), and the normal from a to b: the centre line for two spheres,
        // from a box's nearest point to a sphere's centre, else the bounds' axis of least overlap.
        internal static float Contact(Shape a, Shape b, out Vector3 normal)
        {
            if (a.radius >= 0f && b.radius < 0f)
            {
                float depth = Contact(b, a, out normal);
                normal = -normal;
                return depth;
            }
            if (b.radius >= 0f)
            {
                var line = b.center - (a.radius >= 0f ? a.center : a.Nearest(b.center));
                if (line.magnitude > 1e-5f)
                {
                    normal = line.normalized;
                    return b.radius + Math.Max(a.radius, 0f) - line.magnitude;
                }
            }
            float[] overlap =
            {
                Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x),
                Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y),
                Math.Min(a.max.z, b.max.z) - Math.Max(a.min.z, b.min.z)
            };
            int axis = Array.IndexOf(overlap, overlap.Min());
            var toB = b.center - a.center;
            float sign = (axis == 0 ? toB.x : axis == 1 ? toB.y : toB.z) < 0f ? -1f : 1f;
            normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
            return overlap[axis];
        }

        static Collision Hit(Collider self, Collider other)
        {
            var velocity = Velocity(other.attachedRigidbody) - Velocity(self.attachedRigidbody);
            return new Collision { gameObject = other.gameObject, relativeVelocity = velocity };
        }

        // To the collider's object and to its Rigidbody's object, while active.
        static void Send(Collider self, string message, object argument)
        {
            var body = self.attachedRigidbody;
            var receivers = new List<GameObject> { self.gameObject };
            if (body != null && body.gameObject != self.gameObject)
            {
                receivers.Add(body.gameObject);
            }
            foreach (var receiver in receivers.Where(r => r.activeInHierarchy))
            {
                foreach (var behaviour in receiver.components.OfType<MonoBehaviour>().ToList())
                {
                    Host.Send(behaviour, message, argument);
                }
            }
        }
    }
}
