// Stand-in for the Unity engine (not on this machine): Collider, BoxCollider, SphereCollider, MeshCollider, WheelCollider, WheelHit.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public bool isTrigger;

        /// <summary>The Rigidbody on this object or the nearest one on its parents.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                Transform t = transform;
                while (t != null)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                    t = t.parent;
                }
                return null;
            }
        }

        /// <summary>World-space axis-aligned bounds.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 c, s;
                if (!GetLocalBox(out c, out s)) return new Bounds(transform.position, Vector3.zero);
                return PhysicsMath.TransformBounds(transform.localToWorldMatrix, c, s);
            }
        }

        /// <summary>Box in the collider's local space (before its transform) that encloses the shape.</summary>
        internal virtual bool GetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = Vector3.zero;
            size = Vector3.zero;
            return false;
        }

        /// <summary>Ray test against this shape alone; rays starting inside do not hit (like PhysX).</summary>
        internal virtual bool RaycastShape(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            return false;
        }

        internal bool IsLiveCollider
        {
            get { return this != null && m_Enabled && gameObject != null && gameObject.activeInHierarchy; }
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            if (!IsLiveCollider) { hitInfo = new RaycastHit(); return false; }
            return RaycastShape(ray, distance, out hitInfo);
        }

        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

        /// <summary>A box scaled flat (a zero scale on one axis, e.g. a panel scaled (x, y, 0)) is still hit, as in Unity: the flat axis gets a tiny thickness so the matrix inverts.</summary>
        static Matrix4x4 Thickened(Matrix4x4 m)
        {
            for (int c = 0; c < 3; c++)
            {
                if (new Vector3(m[0, c], m[1, c], m[2, c]).sqrMagnitude > 1e-12f) continue;
                int a = (c + 1) % 3, b = (c + 2) % 3;
                Vector3 n = Vector3.Cross(new Vector3(m[0, a], m[1, a], m[2, a]), new Vector3(m[0, b], m[1, b], m[2, b])).normalized * 1e-4f;
                m[0, c] = n.x; m[1, c] = n.y; m[2, c] = n.z;
            }
            return m;
        }

        /// <summary>Oriented box ray test: the box (center, size) is in the local space of this collider's transform.</summary>
        internal bool RaycastLocalBox(Vector3 center, Vector3 size, Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Matrix4x4 l2w = Thickened(transform.localToWorldMatrix);
            Matrix4x4 w2l = l2w.inverse;
            Vector3 o = w2l.MultiplyPoint3x4(ray.origin);
            Vector3 d = w2l.MultiplyVector(ray.direction); // t stays the world distance
            Vector3 mn = center - size * 0.5f, mx = center + size * 0.5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < mn[i] || o[i] > mx[i]) return false;
                    continue;
                }
                float t1 = (mn[i] - o[i]) / d[i];
                float t2 = (mx[i] - o[i]) / d[i];
                float s = -1f; // entering through the min face
                if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; s = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f || tmin > maxDistance) return false; // starts inside, or too far
            Vector3 nLocal = Vector3.zero;
            nLocal[axis] = sign;
            // Normals go through the inverse transpose.
            Vector3 n = w2l.transpose.MultiplyVector(nLocal).normalized;
            hit.m_Point = ray.GetPoint(tmin);
            hit.m_Normal = n;
            hit.m_Distance = tmin;
            hit.m_Collider = this;
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }

        internal override bool GetLocalBox(out Vector3 c, out Vector3 s)
        {
            c = center;
            s = size;
            return true;
        }

        internal override bool RaycastShape(Ray ray, float maxDistance, out RaycastHit hit)
        {
            return RaycastLocalBox(center, size, ray, maxDistance, out hit);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override bool GetLocalBox(out Vector3 c, out Vector3 s)
        {
            c = center;
            s = Vector3.one * (2f * radius);
            return true;
        }

        internal override bool RaycastShape(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 c = transform.TransformPoint(center);
            float r = WorldRadius;
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction);
            float cc = Vector3.Dot(oc, oc) - r * r;
            if (cc < 0f) return false; // starts inside
            float disc = b * b - cc;
            if (disc < 0f) return false;
            float t = -b - (float)Math.Sqrt(disc);
            if (t < 0f || t > maxDistance) return false;
            hit.m_Point = ray.GetPoint(t);
            hit.m_Normal = (hit.m_Point - c).normalized;
            hit.m_Distance = t;
            hit.m_Collider = this;
            return true;
        }
    }

    /// <summary>Ray tests hit the mesh's triangles (both sides); without triangles it is the mesh's bounds box.</summary>
    public class MeshCollider : Collider
    {
        private Mesh m_SharedMesh;
        /// <summary>
        /// convex is never read in this stub, so rays are still tested against the mesh's triangles
        /// when it is set, whereas Unity tests a convex MeshCollider against its convex hull.
        /// </summary>
        public bool convex;
        public bool smoothSphereCollisions;

        public Mesh sharedMesh
        {
            get
            {
                if (m_SharedMesh == null)
                {
                    MeshFilter mf = GetComponent<MeshFilter>();
                    if (mf != null) return mf.sharedMesh;
                }
                return m_SharedMesh;
            }
            set { m_SharedMesh = value; }
        }

        internal override bool GetLocalBox(out Vector3 c, out Vector3 s)
        {
            Mesh m = sharedMesh;
            if (m == null) { c = Vector3.zero; s = Vector3.zero; return false; }
            Bounds b = m.bounds;
            c = b.center;
            s = b.size;
            return true;
        }

        internal override bool RaycastShape(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Mesh m = sharedMesh;
            if (m == null) return false;
            Vector3[] v = m.VerticesNoCopy;
            int[] tri = m.TrianglesNoCopy;
            if (v == null || tri == null || tri.Length < 3)
            {
                Bounds b = m.bounds;
                return RaycastLocalBox(b.center, b.size, ray, maxDistance, out hit);
            }
            Matrix4x4 l2w = transform.localToWorldMatrix;
            Matrix4x4 w2l = l2w.inverse;
            Vector3 o = w2l.MultiplyPoint3x4(ray.origin);
            Vector3 d = w2l.MultiplyVector(ray.direction);
            float best = maxDistance;
            int bestTri = -1;
            for (int i = 0; i + 2 < tri.Length; i += 3)
            {
                float t;
                if (PhysicsMath.RayTriangle(o, d, v[tri[i]], v[tri[i + 1]], v[tri[i + 2]], out t) && t >= 0f && t <= best)
                {
                    best = t;
                    bestTri = i;
                }
            }
            if (bestTri < 0) return false;
            Vector3 a = l2w.MultiplyPoint3x4(v[tri[bestTri]]);
            Vector3 bb = l2w.MultiplyPoint3x4(v[tri[bestTri + 1]]);
            Vector3 cc = l2w.MultiplyPoint3x4(v[tri[bestTri + 2]]);
            Vector3 n = Vector3.Cross(bb - a, cc - a).normalized;
            // A triangle seen from behind counts as a hit here, with its normal turned to face the
            // ray; Unity's ray queries by default skip back-facing triangles of a mesh collider.
            if (Vector3.Dot(n, ray.direction) > 0f) n = -n;
            hit.m_Point = ray.GetPoint(best);
            hit.m_Normal = n;
            hit.m_Distance = best;
            hit.m_Collider = this;
            return true;
        }
    }

    public struct WheelHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public Vector3 forwardDir;
        public Vector3 sidewaysDir;
        public float force;
        public float forwardSlip;
        public float sidewaysSlip;
    }

    /// <summary>
    /// Wheel shape: ground contact by a ray from transform.TransformPoint(center) along the wheel's
    /// -transform.up, radius + suspensionDistance long, against enabled non-trigger colliders of active
    /// objects that are not part of the wheel's own rigidbody. It applies no forces itself
    /// (the vehicle code does). Not a raycast target.
    /// </summary>
    public class WheelCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public float steerAngle;
        public float motorTorque;
        public float brakeTorque;
        public float mass = 1f;
        /// <summary>
        /// rpm is a plain field that this stub never updates, while Unity's WheelCollider.rpm is
        /// read-only and reports the simulated wheel speed.
        /// </summary>
        public float rpm;

        internal override bool GetLocalBox(out Vector3 c, out Vector3 s)
        {
            c = center;
            s = Vector3.one * (2f * radius);
            return true;
        }

        public bool isGrounded
        {
            get
            {
                WheelHit h;
                return GetGroundHit(out h);
            }
        }

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            if (!IsLiveCollider) return false;
            Transform t = transform;
            Vector3 origin = t.TransformPoint(center);
            Vector3 down = -t.up;
            Rigidbody own = attachedRigidbody;
            RaycastHit rh;
            if (!Physics.RaycastFiltered(new Ray(origin, down), radius + suspensionDistance, Physics.AllLayers, own, true, out rh))
                return false;
            // Only collider, point, normal and the two directions are filled in; force,
            // forwardSlip and sidewaysSlip stay zero here, whereas Unity's GetGroundHit reports
            // the simulated suspension force and tire slips.
            hit.collider = rh.collider;
            hit.point = rh.point;
            hit.normal = rh.normal;
            Vector3 fwd = Quaternion.AngleAxis(steerAngle, t.up) * t.forward;
            fwd = (fwd - rh.normal * Vector3.Dot(fwd, rh.normal)).normalized;
            hit.forwardDir = fwd;
            hit.sidewaysDir = Vector3.Cross(rh.normal, fwd).normalized;
            return true;
        }
    }
}
