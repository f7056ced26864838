// Stand-in for the Unity engine (not on this machine): Rigidbody (integrated by Physics.Simulate each fixed step).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }

    /// <summary>
    /// Semi-implicit Euler rigid body. velocity is the centre-of-mass velocity (world), angularVelocity
    /// is in rad/s (world). centerOfMass is in the body's local frame (rotation and position, no scale);
    /// by default the centre of its colliders' box. Inertia: a solid box the size of its solid
    /// colliders (WheelColliders excluded), else a unit sphere, diagonal in the body's axes.
    /// </summary>
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag = 0f;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic = false;
        public bool useConeFriction = false;
        public bool detectCollisions = true;
        public bool freezeRotation = false;
        public RigidbodyInterpolation interpolation = RigidbodyInterpolation.None;
        public float maxAngularVelocity = 7f;
        public float sleepVelocity = 0.14f;
        public float sleepAngularVelocity = 0.14f;

        private Vector3 m_Velocity;
        private Vector3 m_AngularVelocity;
        private bool m_CenterOfMassSet;
        private Vector3 m_CenterOfMass;
        private bool m_InertiaSet;
        private Vector3 m_InertiaTensor;

        private Vector3 m_Force, m_Torque, m_Impulse, m_AngularImpulse, m_VelocityChange, m_AngularVelocityChange, m_AngularAcceleration;

        private int m_ShapeStep = -1;
        private Vector3 m_ShapeCenter;
        private Vector3 m_ShapeSize;
        private bool m_HasShape;

        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public Vector3 angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; } }

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public Vector3 centerOfMass
        {
            get
            {
                // With no value set, this gives the centre of the box around the solid, non-wheel
                // colliders. Unity derives the default centre of mass from the collider shapes
                // themselves, so the two can differ for shapes that do not fill their box.
                if (m_CenterOfMassSet) return m_CenterOfMass;
                UpdateShape();
                return m_HasShape ? m_ShapeCenter : Vector3.zero;
            }
            set { m_CenterOfMass = value; m_CenterOfMassSet = true; }
        }

        public void ResetCenterOfMass() { m_CenterOfMassSet = false; }

        public Vector3 worldCenterOfMass { get { return transform.position + transform.rotation * centerOfMass; } }

        /// <summary>Diagonal inertia in the body's axes (kg m^2).</summary>
        public Vector3 inertiaTensor
        {
            get
            {
                if (m_InertiaSet) return m_InertiaTensor;
                // Unity computes the default tensor from the collider shapes themselves, and its
                // principal axes need not line up with the body's axes. This stub only
                // approximates it with a box or a sphere.
                float m = Math.Max(mass, 1e-6f);
                UpdateShape();
                if (!m_HasShape) return Vector3.one * (0.4f * m); // unit sphere
                Vector3 s = Vector3.Max(m_ShapeSize, Vector3.one * 0.1f);
                return new Vector3(
                    m / 12f * (s.y * s.y + s.z * s.z),
                    m / 12f * (s.x * s.x + s.z * s.z),
                    m / 12f * (s.x * s.x + s.y * s.y));
            }
            set { m_InertiaTensor = value; m_InertiaSet = true; }
        }

        public void ResetInertiaTensor() { m_InertiaSet = false; }

        /// <summary>Box (in the body frame: rotation and position, no scale) around the solid, non-wheel colliders of this body.</summary>
        private void UpdateShape()
        {
            if (m_ShapeStep == Physics.StepCount && m_ShapeStep >= 0) return;
            m_ShapeStep = Physics.StepCount;
            m_HasShape = false;
            Transform bt = transform;
            Quaternion inv = Quaternion.Inverse(bt.rotation);
            Vector3 pos = bt.position;
            Vector3 mn = Vector3.zero, mx = Vector3.zero;
            foreach (Collider c in BodyColliders())
            {
                if (c.isTrigger || c is WheelCollider) continue;
                Vector3 lc, ls;
                if (!c.GetLocalBox(out lc, out ls)) continue;
                Matrix4x4 m = c.transform.localToWorldMatrix;
                Vector3 e = ls * 0.5f;
                for (int k = 0; k < 8; k++)
                {
                    Vector3 corner = lc + new Vector3((k & 1) != 0 ? e.x : -e.x, (k & 2) != 0 ? e.y : -e.y, (k & 4) != 0 ? e.z : -e.z);
                    Vector3 p = inv * (m.MultiplyPoint3x4(corner) - pos);
                    if (!m_HasShape) { mn = p; mx = p; m_HasShape = true; }
                    else { mn = Vector3.Min(mn, p); mx = Vector3.Max(mx, p); }
                }
            }
            m_ShapeCenter = (mn + mx) * 0.5f;
            m_ShapeSize = mx - mn;
        }

        internal List<Collider> BodyColliders()
        {
            List<Collider> list = new List<Collider>();
            Collider[] all = GetComponentsInChildren<Collider>();
            if (all == null) return list;
            foreach (Collider c in all)
            {
                if (c == null || !c.IsLiveCollider) continue;
                if (c.attachedRigidbody == this) list.Add(c);
            }
            return list;
        }

        // ---------- forces ----------

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: m_Force += force; break;
                case ForceMode.Acceleration: m_Force += force * mass; break;
                case ForceMode.Impulse: m_Impulse += force; break;
                case ForceMode.VelocityChange: m_VelocityChange += force; break;
            }
        }

        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z), ForceMode.Force); }

        /// <summary>Acceleration and VelocityChange ignore the inertia (as in Unity).</summary>
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: m_Torque += torque; break;
                case ForceMode.Acceleration: m_AngularAcceleration += torque; break;
                case ForceMode.Impulse: m_AngularImpulse += torque; break;
                case ForceMode.VelocityChange: m_AngularVelocityChange += torque; break;
            }
        }

        public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force, ForceMode.Force); }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
        public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.rotation * torque, ForceMode.Force); }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) { AddTorque(transform.rotation * torque, mode); }

        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            Vector3 torque = Vector3.Cross(position - worldCenterOfMass, force);
            switch (mode)
            {
                case ForceMode.Force: m_Force += force; m_Torque += torque; break;
                case ForceMode.Acceleration: m_Force += force * mass; m_Torque += torque * mass; break;
                case ForceMode.Impulse: m_Impulse += force; m_AngularImpulse += torque; break;
                case ForceMode.VelocityChange: m_Impulse += force * mass; m_AngularImpulse += torque * mass; break;
            }
        }

        /// <summary>Velocity of a world point moving with the body.</summary>
        public Vector3 GetPointVelocity(Vector3 worldPoint)
        {
            return m_Velocity + Vector3.Cross(m_AngularVelocity, worldPoint - worldCenterOfMass);
        }

        public Vector3 GetRelativePointVelocity(Vector3 relativePoint)
        {
            return GetPointVelocity(transform.TransformPoint(relativePoint));
        }

        /// <summary>
        /// In this stub both moves take effect at once by writing the transform. Unity applies
        /// MovePosition and MoveRotation during the next physics step and interpolates kinematic
        /// bodies along the way.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        private bool m_Sleeping;
        public void Sleep() { m_Sleeping = true; m_Velocity = Vector3.zero; m_AngularVelocity = Vector3.zero; }
        public void WakeUp() { m_Sleeping = false; }
        public bool IsSleeping() { return m_Sleeping; }

        // ---------- integration (called by Physics.Simulate) ----------

        internal void ClearAccumulators()
        {
            m_Force = m_Torque = m_Impulse = m_AngularImpulse = m_VelocityChange = m_AngularVelocityChange = m_AngularAcceleration = Vector3.zero;
        }

        private Vector3 ApplyInverseInertia(Quaternion rot, Vector3 worldTorque)
        {
            Vector3 I = inertiaTensor;
            Vector3 tb = Quaternion.Inverse(rot) * worldTorque;
            tb = new Vector3(I.x > 1e-9f ? tb.x / I.x : 0f, I.y > 1e-9f ? tb.y / I.y : 0f, I.z > 1e-9f ? tb.z / I.z : 0f);
            return rot * tb;
        }

        internal void Integrate(float dt)
        {
            bool pushed = m_Force != Vector3.zero || m_Torque != Vector3.zero || m_Impulse != Vector3.zero || m_AngularImpulse != Vector3.zero
                || m_VelocityChange != Vector3.zero || m_AngularVelocityChange != Vector3.zero || m_AngularAcceleration != Vector3.zero;
            if (pushed) m_Sleeping = false;
            if (m_Sleeping) return;

            Transform t = transform;
            Quaternion rot = t.rotation;
            Vector3 com = centerOfMass;
            Vector3 wcom = t.position + rot * com;
            float invMass = mass > 1e-9f ? 1f / mass : 0f;

            // Linear.
            Vector3 accel = m_Force * invMass;
            if (useGravity) accel += Physics.gravity;
            m_Velocity += accel * dt + m_Impulse * invMass + m_VelocityChange;
            if (drag > 0f) m_Velocity *= 1f / (1f + drag * dt);

            // Angular.
            if (!freezeRotation)
            {
                m_AngularVelocity += ApplyInverseInertia(rot, m_Torque * dt + m_AngularImpulse) + m_AngularVelocityChange + m_AngularAcceleration * dt;
                if (angularDrag > 0f) m_AngularVelocity *= 1f / (1f + angularDrag * dt);
                float w = m_AngularVelocity.magnitude;
                if (w > maxAngularVelocity && w > 0f) m_AngularVelocity *= maxAngularVelocity / w;
            }
            else
            {
                m_AngularVelocity = Vector3.zero;
            }
            if (float.IsNaN(m_Velocity.x) || float.IsNaN(m_Velocity.y) || float.IsNaN(m_Velocity.z)) m_Velocity = Vector3.zero;
            if (float.IsNaN(m_AngularVelocity.x) || float.IsNaN(m_AngularVelocity.y) || float.IsNaN(m_AngularVelocity.z)) m_AngularVelocity = Vector3.zero;

            // Move about the centre of mass.
            wcom += m_Velocity * dt;
            float speed = m_AngularVelocity.magnitude;
            if (speed > 1e-9f)
            {
                rot = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, m_AngularVelocity / speed) * rot;
                rot = Quaternion.Normalize(rot);
                t.rotation = rot;
            }
            t.position = wcom - rot * com;
        }

        /// <summary>
        /// The ground keeps bodies up: wheels' lowest points and the solid colliders' lowest point are
        /// kept at or above the static ground under them (positional correction, downward speed removed).
        /// </summary>
        internal void KeepAboveGround(float dt, List<Collider> statics, List<Collider> all, Dictionary<Collider, Rigidbody> owner)
        {
            // Unity has no step like this; it keeps bodies out of the ground through collision
            // contacts. This stub instead lifts the whole body straight up by the deepest
            // penetration it finds.
            if (statics.Count == 0) return;
            Transform t = transform;
            float lift = 0f;
            bool solidContact = false;

            Bounds solid = new Bounds();
            bool hasSolid = false;
            foreach (Collider c in all)
            {
                Rigidbody rb;
                if (!owner.TryGetValue(c, out rb) || !ReferenceEquals(rb, this)) continue;
                WheelCollider wc = c as WheelCollider;
                if (wc != null)
                {
                    // A wheel at full compression must not sink: its centre stays radius above the ground.
                    Transform wt = wc.transform;
                    Vector3 center = wt.TransformPoint(wc.center);
                    float above = wc.radius + wc.suspensionDistance;
                    Vector3 origin = center + Vector3.up * above;
                    RaycastHit h;
                    if (Physics.RaycastFiltered(statics, new Ray(origin, Vector3.down), above + wc.radius, Physics.AllLayers, null, true, true, out h))
                    {
                        float pen = wc.radius - (center.y - h.point.y);
                        if (pen > lift) lift = pen;
                    }
                    continue;
                }
                if (c.isTrigger) continue;
                Bounds b = c.bounds;
                if (!hasSolid) { solid = b; hasSolid = true; }
                else solid.Encapsulate(b);
            }

            if (hasSolid)
            {
                Vector3 top = new Vector3(solid.center.x, solid.max.y + 0.05f, solid.center.z);
                RaycastHit h;
                if (Physics.RaycastFiltered(statics, new Ray(top, Vector3.down), solid.size.y + 0.05f + 1f, Physics.AllLayers, null, true, true, out h))
                {
                    float pen = h.point.y - solid.min.y;
                    if (pen > 0f)
                    {
                        solidContact = true;
                        if (pen > lift) lift = pen;
                    }
                }
            }
            else if (lift <= 0f)
            {
                // No shape at all: keep the body's origin on the ground.
                Vector3 p = t.position;
                RaycastHit h;
                if (Physics.RaycastFiltered(statics, new Ray(p + Vector3.up * 1f, Vector3.down), 2f, Physics.AllLayers, null, true, true, out h) && h.point.y > p.y)
                {
                    lift = h.point.y - p.y;
                    solidContact = true;
                }
            }

            if (lift > 0f)
            {
                t.position = t.position + Vector3.up * lift;
                if (m_Velocity.y < 0f) m_Velocity.y = 0f;
                if (solidContact)
                {
                    // Sliding on the body itself: some ground friction and spin damping.
                    Vector3 horizontal = new Vector3(m_Velocity.x, 0f, m_Velocity.z);
                    float hs = horizontal.magnitude;
                    float dv = 0.6f * 9.81f * dt;
                    if (hs > 0f) m_Velocity -= horizontal * (Math.Min(hs, dv) / hs);
                    m_AngularVelocity *= 0.9f;
                }
            }
        }
    }
}
