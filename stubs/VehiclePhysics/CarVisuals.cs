// Replacement for the vehicle-physics package's CarVisuals (the package is not on this machine): keeps the wheel meshes on their wheels and reports the skid amount.
using UnityEngine;

/// <summary>
/// Sits on the car root. After each frame's physics it places every wheel mesh (MeshFL, MeshFR,
/// MeshRL, MeshRR) at the height of its wheel's ground contact (or at full suspension droop in the
/// air), turns it with the wheel's steer angle and spins it with the rolling speed. Each mesh
/// follows the CarWheel nearest to it when first seen. Skid is the sum over grounded wheels of the
/// sideways slip speed (m/s): 0 when gripping, several units in a slide.
/// </summary>
public class CarVisuals : MonoBehaviour
{
    public Transform MeshFL;
    public Transform MeshFR;
    public Transform MeshRL;
    public Transform MeshRR;
    /// <summary>What the follow camera looks at; the car itself when left unset.</summary>
    public Transform Camera_Target;
    /// <summary>Summed sideways slip speed of the grounded wheels, m/s.</summary>
    public float Skid = 0.0f;

    Transform[] m_meshes = new Transform[4];
    CarWheel[] m_wheels = new CarWheel[4];
    Quaternion[] m_meshOffset = new Quaternion[4];
    float[] m_spin = new float[4];

    void Awake()
    {
        if (Camera_Target == null)
        {
            Camera_Target = transform;
        }
    }

    void LateUpdate()
    {
        CarWheel[] wheels = GetComponentsInChildren<CarWheel>();

        float skid = 0.0f;
        if (wheels != null)
        {
            foreach (CarWheel wheel in wheels)
            {
                if (wheel != null && wheel.isGrounded)
                {
                    skid += Mathf.Abs(wheel.sidewaysSlip);
                }
            }
        }
        Skid = skid;

        UpdateMesh(0, MeshFL, wheels);
        UpdateMesh(1, MeshFR, wheels);
        UpdateMesh(2, MeshRL, wheels);
        UpdateMesh(3, MeshRR, wheels);
    }

    void UpdateMesh(int index, Transform mesh, CarWheel[] wheels)
    {
        if (mesh == null)
        {
            m_meshes[index] = null;
            return;
        }
        if (m_meshes[index] != mesh || m_wheels[index] == null)
        {
            // A new mesh (e.g. after a rim change): pair it with the nearest wheel and keep its
            // rotation relative to that wheel.
            m_meshes[index] = mesh;
            m_wheels[index] = Nearest(mesh.position, wheels);
            m_spin[index] = 0.0f;
            if (m_wheels[index] != null)
            {
                m_meshOffset[index] = Quaternion.Inverse(m_wheels[index].transform.rotation) * mesh.rotation;
            }
        }
        CarWheel wheel = m_wheels[index];
        if (wheel == null)
        {
            return;
        }
        WheelCollider wc = wheel.getWheelCollider();
        if (wc == null)
        {
            return;
        }

        Transform wt = wheel.transform;
        Vector3 center = wt.TransformPoint(wc.center);
        float drop = wheel.isGrounded ? wheel.contactDistance - wc.radius : wc.suspensionDistance;
        drop = Mathf.Clamp(drop, 0.0f, wc.suspensionDistance);
        mesh.position = center - wt.up * drop;

        float radius = Mathf.Max(wc.radius, 0.01f);
        m_spin[index] = Mathf.Repeat(m_spin[index] + wheel.rollSpeed / radius * Mathf.Rad2Deg * Time.deltaTime, 360.0f);
        mesh.rotation = wt.rotation * Quaternion.Euler(0.0f, wc.steerAngle, 0.0f) * Quaternion.Euler(m_spin[index], 0.0f, 0.0f) * m_meshOffset[index];
    }

    static CarWheel Nearest(Vector3 position, CarWheel[] wheels)
    {
        CarWheel best = null;
        float bestDistance = float.MaxValue;
        if (wheels == null)
        {
            return null;
        }
        foreach (CarWheel wheel in wheels)
        {
            if (wheel == null)
            {
                continue;
            }
            float d = (wheel.transform.position - position).sqrMagnitude;
            if (d < bestDistance)
            {
                bestDistance = d;
                best = wheel;
            }
        }
        return best;
    }
}
