// Stand-in for the Unity engine (not on this machine): Physics (raycasts, the fixed-step simulation), RaycastHit, LayerMask, Collision, ForceMode.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public struct RaycastHit
    {
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;

        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
        public Collider collider { get { return m_Collider; } }
        public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
        public Transform transform
        {
            get
            {
                if (m_Collider == null) return null;
                Rigidbody rb = m_Collider.attachedRigidbody;
                return rb != null ? rb.transform : m_Collider.transform;
            }
        }
    }

    public struct LayerMask
    {
        private int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        private static readonly string[] s_Names = BuildNames();

        private static string[] BuildNames()
        {
            // Only Unity's built-in layer names are known here, so a layer named in the project's
            // Tag Manager gives "" from LayerToName and -1 from NameToLayer, and GetMask leaves it
            // out; Unity returns the configured name and index.
            string[] n = new string[32];
            n[0] = "Default";
            n[1] = "TransparentFX";
            n[2] = "Ignore Raycast";
            n[4] = "Water";
            n[5] = "UI";
            return n;
        }

        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer >= 32) return "";
            return s_Names[layer] ?? "";
        }

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < 32; i++) if (s_Names[i] != null && s_Names[i] == layerName) return i;
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string s in layerNames)
            {
                int l = NameToLayer(s);
                if (l >= 0) m |= 1 << l;
            }
            return m;
        }
    }

    public class ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider thisCollider;
        public Collider otherCollider;
    }

    /// <summary>Passed to OnCollisionEnter; describes the other collider.</summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        private static Vector3 s_Gravity = new Vector3(0f, -9.81f, 0f);
        public static Vector3 gravity { get { return s_Gravity; } set { s_Gravity = value; } }

        /// <summary>Counts the simulation steps (used to cache per-step data).</summary>
        internal static int StepCount;

        // ---------- collider / body enumeration ----------

        internal static List<Collider> LiveColliders()
        {
            List<Collider> list = new List<Collider>();
            Object[] all = Object.FindObjectsOfType(typeof(Collider));
            if (all == null) return list;
            foreach (Object o in all)
            {
                Collider c = o as Collider;
                if (c != null && c.IsLiveCollider) list.Add(c);
            }
            return list;
        }

        internal static List<Rigidbody> LiveBodies()
        {
            List<Rigidbody> list = new List<Rigidbody>();
            Object[] all = Object.FindObjectsOfType(typeof(Rigidbody));
            if (all == null) return list;
            foreach (Object o in all)
            {
                Rigidbody r = o as Rigidbody;
                if (r != null && r.gameObject != null && r.gameObject.activeInHierarchy) list.Add(r);
            }
            return list;
        }

        // ---------- raycasts ----------

        /// <summary>
        /// Nearest hit over enabled colliders of active objects (not WheelColliders) whose layer is in the mask.
        /// ignoreBody: skip colliders of that rigidbody. solidOnly: skip triggers. staticOnly: only colliders without a rigidbody.
        /// </summary>
        internal static bool RaycastFiltered(Ray ray, float maxDistance, int layerMask, Rigidbody ignoreBody, bool solidOnly, out RaycastHit hit)
        {
            return RaycastFiltered(LiveColliders(), ray, maxDistance, layerMask, ignoreBody, solidOnly, false, out hit);
        }

        internal static bool RaycastFiltered(List<Collider> colliders, Ray ray, float maxDistance, int layerMask, Rigidbody ignoreBody, bool solidOnly, bool staticOnly, out RaycastHit hit)
        {
            hit = new RaycastHit();
            bool found = false;
            float best = maxDistance;
            if (ray.direction.sqrMagnitude < 1e-12f) return false;
            foreach (Collider c in colliders)
            {
                if (c is WheelCollider) continue;
                if (solidOnly && c.isTrigger) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (ignoreBody != null || staticOnly)
                {
                    Rigidbody rb = c.attachedRigidbody;
                    if (staticOnly && rb != null) continue;
                    if (ignoreBody != null && rb == ignoreBody) continue;
                }
                RaycastHit h;
                if (c.RaycastShape(ray, best, out h) && h.m_Distance <= best)
                {
                    best = h.m_Distance;
                    hit = h;
                    found = true;
                }
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            return RaycastFiltered(LiveColliders(), ray, distance, layerMask, null, false, false, out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit h; return Raycast(ray, out h, distance, layerMask); }
        public static bool Raycast(Ray ray, float distance) { RaycastHit h; return Raycast(ray, out h, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray, out h, Mathf.Infinity, DefaultRaycastLayers); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, Mathf.Infinity, DefaultRaycastLayers); }

        // ---------- the fixed step ----------

        private struct PairKey : IEquatable<PairKey>
        {
            public readonly Collider A;
            public readonly Collider B;
            public readonly bool Trigger;

            public PairKey(Collider a, Collider b, bool trigger)
            {
                A = a; B = b; Trigger = trigger;
            }

            // (a,b) and (b,a) are the same pair.
            public bool Equals(PairKey o)
            {
                return (ReferenceEquals(A, o.A) && ReferenceEquals(B, o.B)) || (ReferenceEquals(A, o.B) && ReferenceEquals(B, o.A));
            }
            public override bool Equals(object o) { return o is PairKey && Equals((PairKey)o); }
            public override int GetHashCode() { return RuntimeHelpers.GetHashCode(A) ^ RuntimeHelpers.GetHashCode(B); }
        }

        private static HashSet<PairKey> s_Pairs = new HashSet<PairKey>();

        /// <summary>Called by the host once per fixed step, after the scripts' FixedUpdate.</summary>
        internal static void Simulate(float dt)
        {
            StepCount++;
            if (dt <= 0f) return;
            List<Collider> colliders = LiveColliders();
            List<Rigidbody> bodies = LiveBodies();

            Dictionary<Collider, Rigidbody> owner = new Dictionary<Collider, Rigidbody>(ReferenceEqualityComparer.Instance as IEqualityComparer<Collider>);
            List<Collider> statics = new List<Collider>();
            foreach (Collider c in colliders)
            {
                Rigidbody rb = c.attachedRigidbody;
                owner[c] = rb;
                if (rb == null && !c.isTrigger && !(c is WheelCollider)) statics.Add(c);
            }

            foreach (Rigidbody b in bodies)
            {
                if (!b.isKinematic) b.Integrate(dt);
            }
            foreach (Rigidbody b in bodies)
            {
                if (!b.isKinematic) b.KeepAboveGround(dt, statics, colliders, owner);
                b.ClearAccumulators();
            }

            ContactEvents(colliders, owner);
        }

        private static void ContactEvents(List<Collider> colliders, Dictionary<Collider, Rigidbody> owner)
        {
            int n = colliders.Count;
            Bounds[] bounds = new Bounds[n];
            Rigidbody[] rbs = new Rigidbody[n];
            bool[] usable = new bool[n];
            for (int i = 0; i < n; i++)
            {
                Collider c = colliders[i];
                usable[i] = !(c is WheelCollider);
                if (!usable[i]) continue;
                bounds[i] = c.bounds;
                rbs[i] = owner[c];
            }

            HashSet<PairKey> now = new HashSet<PairKey>();
            List<PairKey> entered = new List<PairKey>();
            for (int i = 0; i < n; i++)
            {
                if (!usable[i] || rbs[i] == null) continue; // movers only
                for (int j = 0; j < n; j++)
                {
                    if (j == i || !usable[j]) continue;
                    if (rbs[j] != null)
                    {
                        if (j < i) continue; // both movers: handled once
                        if (ReferenceEquals(rbs[j], rbs[i])) continue; // parts of one body
                    }
                    // Overlap is judged on axis-aligned world bounds alone. Two colliders whose
                    // boxes meet but whose shapes do not, such as spheres touching only at their
                    // bounds' corners, still get enter events here, while Unity reports contact
                    // only when the shapes themselves touch.
                    if (!bounds[i].Intersects(bounds[j])) continue;
                    bool trigger = colliders[i].isTrigger || colliders[j].isTrigger;
                    PairKey key = new PairKey(colliders[i], colliders[j], trigger);
                    if (now.Add(key) && !s_Pairs.Contains(key)) entered.Add(key);
                }
            }

            List<PairKey> exited = new List<PairKey>();
            foreach (PairKey k in s_Pairs)
            {
                if (now.Contains(k)) continue;
                // Only when the overlap really ended (Unity sends nothing for deactivated or destroyed objects).
                if (k.A != null && k.B != null && k.A.IsLiveCollider && k.B.IsLiveCollider) exited.Add(k);
            }
            s_Pairs = now;

            // Only Enter and Exit messages are sent. Unity also sends OnTriggerStay and
            // OnCollisionStay on each step a pair stays in contact, and those never reach scripts
            // here.
            foreach (PairKey k in entered)
            {
                if (k.Trigger)
                {
                    SendToCollider(k.A, "OnTriggerEnter", k.B);
                    SendToCollider(k.B, "OnTriggerEnter", k.A);
                }
                else
                {
                    SendToCollider(k.A, "OnCollisionEnter", MakeCollision(k.A, k.B));
                    SendToCollider(k.B, "OnCollisionEnter", MakeCollision(k.B, k.A));
                }
            }
            foreach (PairKey k in exited)
            {
                if (k.Trigger)
                {
                    SendToCollider(k.A, "OnTriggerExit", k.B);
                    SendToCollider(k.B, "OnTriggerExit", k.A);
                }
                else
                {
                    SendToCollider(k.A, "OnCollisionExit", MakeCollision(k.A, k.B));
                    SendToCollider(k.B, "OnCollisionExit", MakeCollision(k.B, k.A));
                }
            }
        }

        private static Collision MakeCollision(Collider self, Collider other)
        {
            Collision c = new Collision();
            c.collider = other;
            Rigidbody a = self != null ? self.attachedRigidbody : null;
            Rigidbody b = other != null ? other.attachedRigidbody : null;
            Vector3 va = a != null ? a.velocity : Vector3.zero;
            Vector3 vb = b != null ? b.velocity : Vector3.zero;
            c.relativeVelocity = va - vb;
            // One contact point is made: the middle of the two bounds' overlap box, with a normal
            // along the line between the bounds' centres, or up when the centres coincide. Unity
            // reports points on the touching surfaces. For example, unit boxes centred at (0,0,0)
            // and (0.8,0,0) overlap from x 0.3 to 0.5, giving point (0.4,0,0) and normal (-1,0,0)
            // for the first box.
            ContactPoint p = new ContactPoint();
            if (self != null && other != null)
            {
                Bounds sb = self.bounds, ob = other.bounds;
                Vector3 mn = Vector3.Max(sb.min, ob.min), mx = Vector3.Min(sb.max, ob.max);
                p.point = (mn + mx) * 0.5f;
                Vector3 n = sb.center - ob.center;
                p.normal = n.sqrMagnitude > 1e-12f ? n.normalized : Vector3.up;
            }
            p.thisCollider = self;
            p.otherCollider = other;
            c.contacts = new ContactPoint[] { p };
            return c;
        }

        /// <summary>To the collider's object and, if different, to its rigidbody's object.</summary>
        private static void SendToCollider(Collider c, string message, object arg)
        {
            if (c == null) return;
            GameObject go = c.gameObject;
            if (go != null && go.activeInHierarchy) go.SendMessageInternal(message, arg);
            Rigidbody rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != go && rb.gameObject.activeInHierarchy) rb.gameObject.SendMessageInternal(message, arg);
        }
    }

    internal static class PhysicsMath
    {
        /// <summary>World AABB of a local box transformed by m.</summary>
        internal static Bounds TransformBounds(Matrix4x4 m, Vector3 center, Vector3 size)
        {
            Vector3 c = m.MultiplyPoint3x4(center);
            Vector3 e = size * 0.5f;
            Vector3 w = new Vector3(
                Math.Abs(m.m00) * e.x + Math.Abs(m.m01) * e.y + Math.Abs(m.m02) * e.z,
                Math.Abs(m.m10) * e.x + Math.Abs(m.m11) * e.y + Math.Abs(m.m12) * e.z,
                Math.Abs(m.m20) * e.x + Math.Abs(m.m21) * e.y + Math.Abs(m.m22) * e.z);
            return new Bounds(c, w * 2f);
        }

        /// <summary>Moller-Trumbore, two-sided; t in units of |d|.</summary>
        internal static bool RayTriangle(Vector3 o, Vector3 d, Vector3 a, Vector3 b, Vector3 c, out float t)
        {
            t = 0f;
            Vector3 e1 = b - a, e2 = c - a;
            Vector3 p = Vector3.Cross(d, e2);
            float det = Vector3.Dot(e1, p);
            if (Math.Abs(det) < 1e-12f) return false;
            float inv = 1f / det;
            Vector3 s = o - a;
            float u = Vector3.Dot(s, p) * inv;
            if (u < 0f || u > 1f) return false;
            Vector3 q = Vector3.Cross(s, e1);
            float v = Vector3.Dot(d, q) * inv;
            if (v < 0f || u + v > 1f) return false;
            t = Vector3.Dot(e2, q) * inv;
            return true;
        }
    }
}
