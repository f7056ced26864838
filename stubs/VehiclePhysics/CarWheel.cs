// Replacement for the vehicle-physics package's CarWheel (the package is not on this machine): a simple tyre and suspension model, written from what CarControl sets and reads.
using System;
using UnityEngine;

/// <summary>
/// One wheel of a car. It sits on an object that also has a WheelCollider (used for its ray down,
/// radius, suspensionDistance, center and steerAngle) and every fixed step pushes the car's
/// Rigidbody at the ground contact:
/// - suspension: a spring and damper along the wheel's up axis that rests at half the
///   suspensionDistance, with a stiff bump stop past full compression;
/// - longitudinal: motorInput and brakeInput are slip speeds the tread is driven to (m/s faster
///   or slower than the ground); the force is the forward friction curve at that slip (past its
///   peak the tyre spins or locks and keeps the asymptote value);
/// - lateral: grip against the sideways slip speed at the contact, from the sideways friction curve,
///   scaled by sidewaysForceFactor, and cut toward sidewaysDriftFriction while the tyre spins or
///   is locked (that is what lets the rear step out: drift).
/// Slips are speeds in m/s, curve values are friction coefficients (force = value * stiffness *
/// wheel load).
/// </summary>
public class CarWheel : MonoBehaviour
{
    /// <summary>
    /// Friction against slip speed (m/s): rises linearly from 0 to extremumValue at extremumSlip,
    /// eases to asymptoteValue at asymptoteSlip and stays there. Values are coefficients of the
    /// wheel load; stiffness multiplies the whole curve.
    /// </summary>
    [Serializable]
    public class CarFrictionCurve
    {
        public float extremumSlip = 1.0f;
        public float extremumValue = 1.0f;
        public float asymptoteSlip = 2.0f;
        public float asymptoteValue = 0.75f;
        public float stiffness = 1.0f;

        internal float PeakSlip
        {
            get { return Mathf.Max(extremumSlip, 0.01f); }
        }

        internal float MaxSlip
        {
            get { return Mathf.Max(asymptoteSlip, PeakSlip + 0.01f); }
        }

        /// <summary>Coefficient at the given slip speed (its sign is ignored), stiffness included.</summary>
        internal float Evaluate(float slip)
        {
            slip = Mathf.Abs(slip);
            float peak = PeakSlip;
            float max = MaxSlip;
            float value;
            if (slip <= peak)
            {
                value = extremumValue * slip / peak;
            }
            else if (slip < max)
            {
                float t = (slip - peak) / (max - peak);
                t = t * t * (3.0f - 2.0f * t);
                value = extremumValue + (asymptoteValue - extremumValue) * t;
            }
            else
            {
                value = asymptoteValue;
            }
            return Mathf.Max(value, 0.0f) * Mathf.Max(stiffness, 0.0f);
        }
    }

    /// <summary>Set every step by CarControl (front or rear curves). Null falls back to a default curve.</summary>
    public CarFrictionCurve ForwardWheelFriction = new CarFrictionCurve();
    public CarFrictionCurve SidewaysWheelFriction = new CarFrictionCurve();

    /// <summary>
    /// Signed drive slip (m/s): the motor turns the tread this much faster than the ground (negative
    /// in reverse). CarControl sends ten times its traction-limited slip (full gas: ten times the
    /// curve's peak slip), past the forward curve's asymptote slip, so full gas spins the driven tyres; the drive is the curve's value there (times
    /// motorForceFactor) and the tyre keeps only sidewaysDriftFriction of its sideways grip.
    /// </summary>
    public float motorInput = 0.0f;
    /// <summary>
    /// Brake slip (m/s, 0..): the brake holds the tread this much slower than the ground; the force
    /// is the forward curve at that slip times brakeForceFactor. At or past the forward asymptote
    /// slip the wheel locks and slides (CarControl's handbrake sends that).
    /// </summary>
    public float brakeInput = 0.0f;
    public float motorForceFactor = 1.0f;
    public float brakeForceFactor = 1.0f;
    /// <summary>Stored only: this model has no engine torque curve.</summary>
    public float performancePeak = 5.0f;
    /// <summary>Multiplies the sideways grip; negative values act as 0.</summary>
    public float sidewaysForceFactor = 1.0f;
    /// <summary>Share of the sideways grip left while the tyre spins or is locked.</summary>
    public float sidewaysDriftFriction = 0.35f;
    /// <summary>Upper bound (N) of the force used to hold a wheel still against slow sideways creep.</summary>
    public float staticFrictionMax = 1500000.0f;
    /// <summary>When true the motor is ignored (the car only rolls and brakes).</summary>
    public bool serviceMode = false;
    /// <summary>When true the cached values are only refreshed by RecalculateStuff; otherwise every step.</summary>
    public bool optimized = false;

    const float Gravity = 9.81f;
    const float RollingResistance = 0.015f;
    const float DampingRatio = 0.5f;

    static readonly CarFrictionCurve DefaultCurve = new CarFrictionCurve();

    WheelCollider m_collider;
    Rigidbody m_body;
    bool m_ready;
    int m_wheelCount = 4;
    float m_staticLoad;
    float m_springRate;
    float m_damperRate;

    // Last step's state, read by CarVisuals.
    bool m_grounded;
    float m_contactDistance;
    float m_load;
    float m_sidewaysSlip;
    float m_forwardSlip;
    float m_rollSpeed;

    public WheelCollider getWheelCollider()
    {
        if (m_collider == null)
        {
            m_collider = GetComponent<WheelCollider>();
        }
        return m_collider;
    }

    /// <summary>Slip speed (m/s) at which the forward curve peaks.</summary>
    public float getForwardPeakSlip()
    {
        return Forward.PeakSlip;
    }

    /// <summary>Slip speed (m/s) from which the forward curve stays at its asymptote.</summary>
    public float getForwardMaxSlip()
    {
        return Forward.MaxSlip;
    }

    /// <summary>
    /// Refreshes the cached collider, rigidbody, wheel count, static wheel load and the suspension
    /// spring and damper rates from the current fields.
    /// </summary>
    public void RecalculateStuff()
    {
        m_collider = GetComponent<WheelCollider>();
        m_body = FindBody();
        if (m_collider == null || m_body == null)
        {
            m_ready = false;
            return;
        }
        CarWheel[] wheels = m_body.GetComponentsInChildren<CarWheel>();
        m_wheelCount = Mathf.Max(1, wheels != null ? wheels.Length : 1);
        float massShare = Mathf.Max(m_body.mass, 0.001f) / m_wheelCount;
        m_staticLoad = massShare * Gravity;
        float travel = Mathf.Max(m_collider.suspensionDistance, 0.05f);
        m_springRate = m_staticLoad / (0.5f * travel);
        m_damperRate = 2.0f * DampingRatio * Mathf.Sqrt(m_springRate * massShare);
        m_ready = true;
    }

    CarFrictionCurve Forward
    {
        get { return ForwardWheelFriction ?? DefaultCurve; }
    }

    CarFrictionCurve Sideways
    {
        get { return SidewaysWheelFriction ?? DefaultCurve; }
    }

    Rigidbody FindBody()
    {
        if (m_collider != null && m_collider.attachedRigidbody != null)
        {
            return m_collider.attachedRigidbody;
        }
        Transform t = transform;
        while (t != null)
        {
            Rigidbody body = t.GetComponent<Rigidbody>();
            if (body != null)
            {
                return body;
            }
            t = t.parent;
        }
        return null;
    }

    void Start()
    {
        RecalculateStuff();
    }

    void FixedUpdate()
    {
        if (!optimized || !m_ready)
        {
            RecalculateStuff();
        }
        if (!m_ready)
        {
            return;
        }

        WheelCollider wc = m_collider;
        Transform t = transform;
        Vector3 up = t.up;
        Vector3 center = t.TransformPoint(wc.center);
        float reach = wc.suspensionDistance + wc.radius;

        WheelHit hit;
        bool grounded = wc.GetGroundHit(out hit);
        float distance = reach;
        if (grounded)
        {
            distance = Vector3.Dot(center - hit.point, up);
            if (distance > reach + 0.001f)
            {
                grounded = false;
            }
        }
        m_grounded = grounded;
        if (!grounded)
        {
            m_contactDistance = reach;
            m_load = 0.0f;
            m_sidewaysSlip = 0.0f;
            m_forwardSlip = 0.0f;
            return;
        }
        m_contactDistance = Mathf.Max(distance, 0.0f);

        // Inside FixedUpdate Time.deltaTime is the fixed step.
        float dt = Time.deltaTime > 0.0f ? Time.deltaTime : 0.02f;
        Vector3 normal = hit.normal.sqrMagnitude > 0.0001f ? hit.normal.normalized : up;

        // Velocity of the contact relative to the ground under it.
        Vector3 velocity = m_body.GetPointVelocity(hit.point);
        if (hit.collider != null && hit.collider.attachedRigidbody != null)
        {
            velocity -= hit.collider.attachedRigidbody.GetPointVelocity(hit.point);
        }

        // Suspension: spring around half travel, damper, bump stop past full compression.
        float travel = Mathf.Max(wc.suspensionDistance, 0.05f);
        float compression = reach - distance;
        float compressionSpeed = -Vector3.Dot(velocity, up);
        float suspension = m_springRate * compression + m_damperRate * compressionSpeed;
        float overTravel = compression - wc.suspensionDistance;
        if (overTravel > 0.0f)
        {
            suspension += 10.0f * m_springRate * overTravel + m_damperRate * Mathf.Max(compressionSpeed, 0.0f);
        }
        suspension = Mathf.Clamp(suspension, 0.0f, 20.0f * m_staticLoad);
        m_body.AddForceAtPosition(up * suspension, hit.point);
        float load = suspension * Mathf.Max(Vector3.Dot(up, normal), 0.0f);
        m_load = load;

        // Tyre axes on the ground plane, the forward one turned by the collider's steer angle.
        Vector3 forward = Quaternion.AngleAxis(wc.steerAngle, up) * t.forward;
        forward = forward - normal * Vector3.Dot(forward, normal);
        if (forward.sqrMagnitude < 1e-6f)
        {
            return;
        }
        forward = forward.normalized;
        Vector3 right = Vector3.Cross(normal, forward);

        float vLong = Vector3.Dot(velocity, forward);
        float vLat = Vector3.Dot(velocity, right);
        float effectiveMass = 0.5f * m_body.mass / m_wheelCount;

        CarFrictionCurve fc = Forward;
        CarFrictionCurve sc = Sideways;
        float maxSlip = fc.MaxSlip;
        float stopLong = effectiveMass * Mathf.Abs(vLong) / dt;
        float signLong = vLong > 0.0f ? 1.0f : (vLong < 0.0f ? -1.0f : 0.0f);
        float slipY = Mathf.Abs(vLat);

        // Longitudinal slip: how fast the tread moves over the ground (m/s, + forward). The motor
        // turns the tread motorInput m/s faster than the ground (full gas, 10 m/s, spins the tyre
        // far past the curve's peak); the brake holds it brakeInput m/s slower; at or past the
        // forward asymptote slip the brake locks the wheel (the handbrake).
        bool locked = brakeInput > 0.0f && brakeInput >= maxSlip - 0.0001f;
        float motorSlip = serviceMode || locked ? 0.0f : motorInput;
        float brakeSlip = locked ? Mathf.Abs(vLong) : Mathf.Max(brakeInput, 0.0f);
        float slipX = motorSlip - signLong * brakeSlip;
        m_rollSpeed = locked ? 0.0f : vLong + slipX;

        // Forward force from the forward curve at the commanded slips.
        float drive = Mathf.Sign(motorSlip) * fc.Evaluate(motorSlip) * load * Mathf.Max(motorForceFactor, 0.0f);
        float brake = fc.Evaluate(brakeSlip) * load * (locked ? 1.0f : Mathf.Max(brakeForceFactor, 0.0f));
        brake += RollingResistance * load;
        // Brake and rolling resistance only resist motion, never push the car backward.
        float fx = drive - signLong * Mathf.Min(brake, stopLong);

        // A spinning or locked tyre keeps only part of its sideways grip: all of it at no
        // longitudinal slip, 0.8 at the forward curve's peak slip, easing to sidewaysDriftFriction
        // at its asymptote slip and beyond (full gas or the handbrake: the rear steps out).
        float absSlipX = Mathf.Abs(slipX);
        float peakSlip = fc.PeakSlip;
        float lateralShare;
        if (absSlipX <= peakSlip)
        {
            float r = absSlipX / peakSlip;
            lateralShare = Mathf.Lerp(1.0f, 0.8f, r * r);
        }
        else
        {
            float s = Mathf.Clamp01((absSlipX - peakSlip) / (maxSlip - peakSlip));
            lateralShare = Mathf.Lerp(0.8f, Mathf.Clamp01(sidewaysDriftFriction), s);
        }

        // Sideways grip against the slip speed, never more than stops the slip within a step.
        float fy = sc.Evaluate(slipY) * Mathf.Max(sidewaysForceFactor, 0.0f) * lateralShare * load;
        float stopLat = Mathf.Min(effectiveMass * slipY / dt, Mathf.Max(staticFrictionMax, 0.0f));
        fy = Mathf.Min(fy, stopLat);
        if (vLat > 0.0f)
        {
            fy = -fy;
        }

        m_sidewaysSlip = vLat;
        m_forwardSlip = slipX;
        m_body.AddForceAtPosition(forward * fx + right * fy, hit.point);
    }

    // Read by CarVisuals.
    internal bool isGrounded { get { return m_grounded && enabled; } }
    internal float contactDistance { get { return m_contactDistance; } }
    internal float wheelLoad { get { return m_load; } }
    internal float sidewaysSlip { get { return m_grounded ? m_sidewaysSlip : 0.0f; } }
    internal float forwardSlip { get { return m_grounded ? m_forwardSlip : 0.0f; } }
    internal float rollSpeed { get { return m_rollSpeed; } }
}
