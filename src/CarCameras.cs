/*
 * Stores view-tuning values and, at start, records the driver-front local angles that
 * getDriverViewAngles returns.
 */
using UnityEngine;

public class CarCameras : MonoBehaviour
{

    public float viewDistance = 10.0f;
    public float viewHeight = 3.5f;
    public float viewDamping = 3.0f;
    public float viewMinDistance = 3.8f;
    private Camera[] FixedCameras;
    public Transform CameraLookAtPoint;
    public Transform DriverFront;
    private int m_currentFixedCam;
    private Vector3 m_DriverViewAngles;
    public float viewMinHeight;

    void Start()
    {
        // Without DriverFront the angles stay zero.
        if (DriverFront)
        {
            m_DriverViewAngles = DriverFront.localEulerAngles;
        }
    }

    private Vector3 getDriverViewAngles()
    {
        return m_DriverViewAngles;
    }
}
