// Stand-in for Unity's physics (not the real engine): sphere, box and capsule colliders on layers,
// OverlapSphere and Raycast with layer masks, per-frame trigger/collision messages, and
// CharacterController.Move pushing out of solid colliders. No rigid-body simulation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public enum ForceMode { Force, Acceleration, Impulse = 1, VelocityChange = 2 }
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    /// <summary>A collider is a core (point, segment or box) grown by a radius.</summary>
    public abstract class Collider : Component
    {
        bool _enabled = true;
        public bool enabled { get => _enabled; set => _enabled = value; }
        public bool isTrigger;
        public float contactOffset = 0.01f;
        public PhysicMaterial material, sharedMaterial;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal abstract Vector3 Center { get; }
        internal abstract float Radius { get; }
        internal abstract Vector3 CoreClosest(Vector3 p);
        internal abstract Bounds Box { get; }
        internal bool Live => _enabled && !destroyed && _go != null && !_go.destroyed && _go.activeInHierarchy;
        public Bounds bounds => Box;
        public Vector3 ClosestPoint(Vector3 p)
        {
            var q = CoreClosest(p); var d = p - q; float m = d.magnitude;
            return m <= Radius ? p : q + d / m * Radius;
        }
        public Vector3 ClosestPointOnBounds(Vector3 p) => Box.ClosestPoint(p);
        /// <summary>Outward surface normal nearest to p.</summary>
        internal virtual Vector3 Normal(Vector3 p)
        {
            var d = p - CoreClosest(p);
            return d.sqrMagnitude > 1e-10f ? d.normalized : (p - Center).sqrMagnitude > 1e-10f ? (p - Center).normalized : Vector3.up;
        }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!RayHit(ray, maxDistance, out float t, out var n)) return false;
            hitInfo = new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = this };
            return true;
        }
        /// <summary>Marches the ray against the shape; a ray starting inside does not hit.</summary>
        internal virtual bool RayHit(Ray ray, float max, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.zero;
            if (Distance(ray.origin) <= 0) return false;
            float t = 0, limit = Math.Min(max, 1e5f);
            for (int i = 0; i < 256 && t <= limit; i++)
            {
                float d = Distance(ray.GetPoint(t));
                if (d < 1e-4f) { dist = t; normal = Normal(ray.GetPoint(t) - ray.direction * 1e-3f); return true; }
                t += Math.Max(d, 1e-4f);
            }
            return false;
        }
        internal float Distance(Vector3 p) => (p - CoreClosest(p)).magnitude - Radius;
        internal static float Abs(float f) => Math.Abs(f);
        internal static float MaxAbs(Vector3 v) => Math.Max(Abs(v.x), Math.Max(Abs(v.y), Abs(v.z)));
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 Center => transform.TransformPoint(center);
        internal override float Radius => radius * MaxAbs(transform.lossyScale);
        internal override Vector3 CoreClosest(Vector3 p) => Center;
        internal override Bounds Box => new Bounds(Center, Vector3.one * (2 * Radius));
        internal override bool RayHit(Ray ray, float max, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.zero;
            var c = Center; float r = Radius;
            var oc = ray.origin - c;
            if (oc.sqrMagnitude <= r * r) return false;
            float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
            if (disc < 0) return false;
            float t = -b - (float)Math.Sqrt(disc);
            if (t < 0 || t > max) return false;
            dist = t; normal = (ray.GetPoint(t) - c).normalized;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Vector3 Center => transform.TransformPoint(center);
        internal override float Radius => 0;
        Vector3 Half { get { var s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Abs(s.x), Abs(s.y), Abs(s.z)); } }
        internal override Vector3 CoreClosest(Vector3 p)
        {
            var q = transform.rotation; var h = Half; var c = Center;
            var l = Quaternion.Inverse(q) * (p - c);
            l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return c + q * l;
        }
        internal override Vector3 Normal(Vector3 p)
        {
            var q = transform.rotation; var h = Half;
            var l = Quaternion.Inverse(q) * (p - Center);
            float dx = h.x - Abs(l.x), dy = h.y - Abs(l.y), dz = h.z - Abs(l.z);
            if (dx <= 0 || dy <= 0 || dz <= 0) return base.Normal(p);
            var n = dx <= dy && dx <= dz ? new Vector3(Math.Sign(l.x) == 0 ? 1 : Math.Sign(l.x), 0, 0)
                : dy <= dz ? new Vector3(0, Math.Sign(l.y) == 0 ? 1 : Math.Sign(l.y), 0) : new Vector3(0, 0, Math.Sign(l.z) == 0 ? 1 : Math.Sign(l.z));
            return q * n;
        }
        internal override Bounds Box
        {
            get
            {
                var q = transform.rotation; var h = Half;
                var e = Vec(q * new Vector3(h.x, 0, 0)) + Vec(q * new Vector3(0, h.y, 0)) + Vec(q * new Vector3(0, 0, h.z));
                return new Bounds(Center, e * 2);
            }
        }
        static Vector3 Vec(Vector3 v) => new Vector3(Abs(v.x), Abs(v.y), Abs(v.z));
        internal override bool RayHit(Ray ray, float max, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.zero;
            var q = transform.rotation; var iq = Quaternion.Inverse(q); var h = Half;
            var o = iq * (ray.origin - Center); var d = iq * ray.direction;
            if (Abs(o.x) <= h.x && Abs(o.y) <= h.y && Abs(o.z) <= h.z) return false;
            float tmin = 0, tmax = max; int axis = -1; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Abs(d[i]) < 1e-9f) { if (Abs(o[i]) > h[i]) return false; continue; }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                float s = -1;
                if (t1 > t2) { var tmp = t1; t1 = t2; t2 = tmp; s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0) return false;
            var n = Vector3.zero; n[axis] = sign;
            dist = tmin; normal = q * n;
            return true;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2;
        public int direction = 1;
        internal virtual Vector3 Axis => transform.rotation * (direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up);
        internal virtual float AxisScale { get { var s = transform.lossyScale; return Abs(direction == 0 ? s.x : direction == 2 ? s.z : s.y); } }
        internal override Vector3 Center => transform.TransformPoint(center);
        internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Abs(direction == 0 ? s.y : s.x), Abs(direction == 2 ? s.y : s.z)); } }
        internal float Half => Math.Max(0, height * AxisScale * 0.5f - Radius);
        internal override Vector3 CoreClosest(Vector3 p)
        {
            var c = Center; var a = Axis;
            return c + a * Mathf.Clamp(Vector3.Dot(p - c, a), -Half, Half);
        }
        internal override Bounds Box
        {
            get { var a = Axis * Half; var b = new Bounds(Center + a, Vector3.one * 2 * Radius); b.Encapsulate(new Bounds(Center - a, Vector3.one * 2 * Radius)); return b; }
        }
    }

    /// <summary>An upright capsule; Move shifts the transform, then pushes out of solid colliders.</summary>
    public class CharacterController : CapsuleCollider
    {
        /// <summary>
        /// slopeLimit, stepOffset, skinWidth and minMoveDistance are only stored here and nothing
        /// in Move reads them, unlike Unity, which uses them to limit climbing, step up ledges and
        /// skip tiny moves.
        /// </summary>
        public float slopeLimit = 45, stepOffset = 0.3f, skinWidth = 0.08f, minMoveDistance;
        public bool detectCollisions = true, enableOverlapRecovery = true;
        public CharacterController() { radius = 0.5f; height = 2; }
        internal override Vector3 Axis => Vector3.up;
        internal override float AxisScale => Abs(transform.lossyScale.y);
        internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Abs(s.x), Abs(s.z)); } }
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        /// <summary>
        /// Unlike Unity, which ignores the y part of the speed and applies gravity itself, this
        /// stub passes the whole speed times Time.deltaTime to Move and adds no gravity.
        /// </summary>
        public CollisionFlags SimpleMove(Vector3 speed) { var f = Move(speed * Time.deltaTime); return f; }
        public CollisionFlags Move(Vector3 motion)
        {
            var start = transform.position;
            collisionFlags = CollisionFlags.None;
            if (!enabled) return collisionFlags;
            // Colliders it starts inside (its own tank's, for one) do not push it, as in the engine.
            var inside = Engine.colliders.FindAll(c => c != this && c.Live && Physics.Overlap(this, c, -1e-3f));
            transform.position = start + motion;
            for (int pass = 0; pass < 3; pass++)
            {
                bool moved = false;
                var mine = Box;
                foreach (var c in Engine.colliders.ToArray())
                {
                    if (c == this || !c.Live || c.isTrigger || inside.Contains(c) || !Physics.LayersCollide(_go.layer, c._go.layer)) continue;
                    if (!mine.Intersects(c.Box)) continue;
                    if (!Physics.Closest(this, c, out var p, out var q)) continue;
                    float dist = (p - q).magnitude, need = Radius + c.Radius;
                    if (dist >= need - 1e-5f) continue;
                    var n = dist > 1e-5f ? (p - q) / dist : c.Normal(p);
                    if (dist <= 1e-5f && c.Radius > 0) n = c.Normal(Center);
                    transform.position += n * (need - dist);
                    collisionFlags |= n.y > 0.7f ? CollisionFlags.Below : n.y < -0.7f ? CollisionFlags.Above : CollisionFlags.Sides;
                    moved = true;
                    mine = Box;
                }
                if (!moved) break;
            }
            isGrounded = (collisionFlags & CollisionFlags.Below) != 0;
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
            return collisionFlags;
        }
    }

    /// <summary>
    /// The shape is always the inherited box from center and size, and sharedMesh and convex are
    /// never read, unlike Unity, which collides against the mesh itself.
    /// </summary>
    public class MeshCollider : BoxCollider { public bool convex; public Mesh sharedMesh; }
    public class PhysicMaterial : Object { public float bounciness, dynamicFriction = 0.6f, staticFriction = 0.6f; }

    /// <summary>Held only so that pairs know a dynamic body is present (Unity sends contact messages only then).</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic, detectCollisions = true;
        public RigidbodyConstraints constraints;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        /// <summary>
        /// Sets the transform at once, unlike Unity, which moves the body during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion r) => transform.rotation = r;
        /// <summary>
        /// Empty body: no force mode changes velocity or position here, unlike Unity, which applies
        /// the force to the body.
        /// </summary>
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) { }
        /// <summary>
        /// Sleep and WakeUp do nothing here, while Unity changes the body's sleeping state.
        /// </summary>
        public void Sleep() { }
        public void WakeUp() { }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider { get; internal set; }
        /// <summary>
        /// This always gives the collider's transform, unlike Unity, which gives the attached
        /// Rigidbody's transform when there is one.
        /// </summary>
        public Transform transform => collider ? collider.transform : null;
        public Rigidbody rigidbody => collider ? collider.attachedRigidbody : null;
        /// <summary>
        /// Always zero here, unlike Unity, which gives the texture coordinate at the hit point on a
        /// mesh collider.
        /// </summary>
        public Vector2 textureCoord => Vector2.zero;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
        public float separation { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        public GameObject gameObject => collider ? collider.gameObject : null;
        public Transform transform => collider ? collider.transform : null;
        public Rigidbody rigidbody => collider ? collider.attachedRigidbody : null;
        /// <summary>
        /// Never set by Make, so it stays zero, unlike Unity, which reports the relative velocity
        /// of the two bodies.
        /// </summary>
        public Vector3 relativeVelocity { get; internal set; }
        public int contactCount => contacts.Length;
        public ContactPoint GetContact(int i) => contacts[i];
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~IgnoreRaycastLayer, AllLayers = ~0;
        public static bool queriesHitTriggers = true;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly bool[,] ignore = new bool[32, 32];
        public static void IgnoreLayerCollision(int a, int b, bool ignoreIt = true) { ignore[a, b] = ignore[b, a] = ignoreIt; }
        public static bool GetIgnoreLayerCollision(int a, int b) => ignore[a, b];
        internal static bool LayersCollide(int a, int b) => !ignore[a & 31, b & 31];
        static bool Hits(Collider c, int mask, QueryTriggerInteraction q) =>
            c.Live && (mask & (1 << c._go.layer)) != 0 && (!c.isTrigger || (q == QueryTriggerInteraction.Collide || q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers));

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var r = new List<Collider>();
            var b = new Bounds(position, Vector3.one * 2 * radius);
            foreach (var c in Engine.colliders.ToArray())
                if (Hits(c, layerMask, q) && b.Intersects(c.Box) && c.Distance(position) <= radius) r.Add(c);
            return r.ToArray();
        }
        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) =>
            OverlapSphere(position, radius, layerMask, q).Length > 0;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) =>
            Raycast(new Ray(origin, direction), out _, maxDistance, layerMask, q);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, q);
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) =>
            Raycast(ray, out _, maxDistance, layerMask, q);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var all = RaycastAll(ray, maxDistance, layerMask, q);
            hitInfo = default;
            if (all.Length == 0) return false;
            hitInfo = all[0];
            foreach (var h in all) if (h.distance < hitInfo.distance) hitInfo = h;
            return true;
        }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var r = new List<RaycastHit>();
            if (ray.direction.sqrMagnitude < 1e-12f) return r.ToArray();
            foreach (var c in Engine.colliders.ToArray())
                if (Hits(c, layerMask, q) && c.Raycast(ray, out var h, maxDistance)) r.Add(h);
            r.Sort((a, b) => a.distance.CompareTo(b.distance));
            return r.ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) =>
            RaycastAll(new Ray(origin, direction), maxDistance, layerMask, q);
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) => Raycast(start, end - start, (end - start).magnitude, layerMask);

        /// <summary>Closest points of the two cores by alternating projection (convex shapes).</summary>
        internal static bool Closest(Collider a, Collider b, out Vector3 p, out Vector3 q)
        {
            p = a.Center; q = b.CoreClosest(p);
            for (int i = 0; i < 16; i++)
            {
                var p2 = a.CoreClosest(q);
                var q2 = b.CoreClosest(p2);
                bool still = (p2 - p).sqrMagnitude < 1e-12f && (q2 - q).sqrMagnitude < 1e-12f;
                p = p2; q = q2;
                if (still) break;
            }
            return true;
        }
        internal static bool Overlap(Collider a, Collider b, float margin = 1e-4f)
        {
            if (!a.Box.Intersects(b.Box)) return false;
            Closest(a, b, out var p, out var q);
            return (p - q).magnitude <= a.Radius + b.Radius + margin;
        }

        /// <summary>A moving body: a Rigidbody or a CharacterController on the collider's object or above it.</summary>
        static bool Dynamic(Collider c) => c.attachedRigidbody != null || c.GetComponentInParent<CharacterController>() != null;
        static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

        /// <summary>Once a frame: Enter/Stay/Exit for overlapping pairs where one side has a Rigidbody or
        /// CharacterController (triggers), or a Rigidbody (collisions), as Unity requires.</summary>
        internal static void Step()
        {
            var live = Engine.colliders.FindAll(c => c.Live);
            var now = new Dictionary<(Collider, Collider), bool>();
            foreach (var a in live)
            {
                if (!Dynamic(a)) continue;
                foreach (var b in live)
                {
                    if (a == b || Dynamic(b) && b.id < a.id || a._go == b._go) continue;
                    if (!LayersCollide(a._go.layer, b._go.layer) || !Overlap(a, b)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Any attached Rigidbody is enough here, even a kinematic one, unlike Unity,
                    // which sends no collision messages when neither side has a non-kinematic
                    // Rigidbody.
                    if (!trigger && a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    var key = a.id < b.id ? (a, b) : (b, a);
                    now[key] = trigger;
                }
            }
            foreach (var kv in now)
            {
                bool was = contacts.ContainsKey(kv.Key);
                Send(kv.Key.Item1, kv.Key.Item2, kv.Value, was ? "Stay" : "Enter");
            }
            foreach (var kv in contacts)
                if (!now.ContainsKey(kv.Key) && kv.Key.Item1.Live && kv.Key.Item2.Live) Send(kv.Key.Item1, kv.Key.Item2, kv.Value, "Exit");
            contacts.Clear();
            foreach (var kv in now) contacts[kv.Key] = kv.Value;
        }

        static void Send(Collider a, Collider b, bool trigger, string phase)
        {
            if (trigger) { Deliver(a, "OnTrigger" + phase, b); Deliver(b, "OnTrigger" + phase, a); return; }
            Deliver(a, "OnCollision" + phase, Make(a, b));
            Deliver(b, "OnCollision" + phase, Make(b, a));
        }
        /// <summary>The collision as self sees it: the other collider, the point on its surface, its normal.</summary>
        static Collision Make(Collider self, Collider other)
        {
            Closest(self, other, out var p, out var q);
            var d = p - q;
            var n = d.sqrMagnitude > 1e-10f && other.Radius == 0 ? other.Normal(p) : d.sqrMagnitude > 1e-10f ? d.normalized : other.Normal(self.Center);
            var point = q + n * other.Radius;
            return new Collision
            {
                collider = other,
                contacts = new[] { new ContactPoint { point = point, normal = n, thisCollider = self, otherCollider = other, separation = d.magnitude - self.Radius - other.Radius } },
            };
        }
        static void Deliver(Collider c, string msg, object arg)
        {
            if (!c._go || c._go.destroyed) return;
            foreach (var comp in c._go.comps.ToArray())
                if (comp is MonoBehaviour m && m.awoken && !m.destroyed) Engine.Call(m, msg, arg);
        }
        internal static void Reset() => contacts.Clear();
    }
}
