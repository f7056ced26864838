/*
 * A chase camera for gameplay. The saved view-mode index, stored under "csetings" with 2 as
 * default, picks an entry of cameraSettings. Special modes lock the camera onto named child
 * transforms of the car. In other modes LateUpdate places the camera behind and above the target
 * with damped yaw and height, then looks at the target. Update measures the camera's own speed,
 * which scales a small noise shake. OnEnable adds extra height and distance for big cars.
 */
using UnityEngine;

[System.Serializable]
public class CameraSettings
{

    public float rotateFactor;
    public float distance = 10.0f;
    public float height = 5.0f;

    public int special;
}

public class CamSmoothFollow : MonoBehaviour
{
    public CameraSettings[] cameraSettings;

    public float rotationFactor = 4f;
    public float distance = 10.0f;
    public float height = 5.0f;

    public float targetHeightRatio = 0.5f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    public Vector3 t0, t1, velocity;

    public float extra_high;
    public float extra_distance;
    /// <summary>
    /// The special values 1, 2 and 3 select the car children CameraRear, CameraTire and
    /// CameraFront. Any other nonzero value sets special but keeps the previous transform.
    /// </summary>
    public void SetCameraSettings(int _id)
    {
        distance = cameraSettings[_id].distance;
        height = cameraSettings[_id].height;

        rotationFactor = cameraSettings[_id].rotateFactor;
        special = cameraSettings[_id].special != 0;
        if (cameraSettings[_id].special == 1)
            current_specailCamera = CurrentCar.transform.Find("CameraRear").transform;
        if (cameraSettings[_id].special == 2)
            current_specailCamera = CurrentCar.transform.Find("CameraTire").transform;
        if (cameraSettings[_id].special == 3)
            current_specailCamera = CurrentCar.transform.Find("CameraFront").transform;

    }
    public Transform current_specailCamera;
    public Transform target;

    private Vector3 tmp_vec;
    private Vector3 targetPosition;
    private Quaternion targetRotation;
    private Quaternion tempRotation;
    int id;
    bool  special;

    public void Load()
    {
        // The default of 2 needs at least three entries in cameraSettings.
        id = PlayerPrefs.GetInt("csetings", 2);
        SetCameraSettings(id);

    }
    void OnEnable()
    {
        if (CurrentCar.car.isBig)
        {
            extra_high = 1.1f;
            extra_distance = 1.5f;
        }
        else
        {
            extra_high = 0;
            extra_distance = 0;
        }
    }

    void Awake()
    {
        Load();
    }

    void Start()
    {
        t1 = t0 = transform.position;
    }

    public void ChangeCamera()
    {
        // Cycles through the modes and saves the choice. With four settings, 3 goes to 0.
        id = (id + 1) % cameraSettings.Length;
        PlayerPrefs.SetInt("csetings", id);
        SetCameraSettings(id);

    }

    void Update()
    {
        t1 = transform.position;

        // A paused frame would divide by zero, so velocity is reset to zero instead.
        if (Time.deltaTime == 0)
            velocity = Vector3.zero;
        else
            velocity = (t1 - t0) / Time.deltaTime;

        t0 = t1;

    }


    void LateUpdate()
    {

        // Runs after all Update calls, so the target's pose for this frame is final before the
        // camera follows.
        if (!target)
            return;

        if (special)
        {
            transform.position = current_specailCamera.position;
            transform.rotation = current_specailCamera.rotation;
            return;
        }

        // Nothing moves while time is effectively stopped.
        if (Time.timeScale < 0.001)
            return;

        // Calculate the current rotation angles
        var wantedRotationAngle = (rotationFactor == 0 ? 90 : 0) + (rotationFactor == 0 ? 0 : 1) * (target.eulerAngles.y + 0 * (CameraChanger.cursor_goal.z * 1000));

        // When rotationFactor is zero the wanted yaw is fixed at 90 degrees; otherwise it is the
        // target's yaw.
        var currentRotationAngle = transform.eulerAngles.y + 0;
        var currentHeight = transform.position.y;

        // Damp the rotation around the y-axis

        Quaternion q1 = Quaternion.Euler(0, wantedRotationAngle, 0);
        Quaternion q2 = Quaternion.Euler(0, currentRotationAngle, 0);
        // The wanted yaw is pulled 30% toward the car's velocity orientation, then the current yaw
        // turns a fraction (rotationFactor+1)*deltaTime of the way. For example, factor 4 and
        // deltaTime 0.02 give 0.1.
        q1 = Quaternion.Lerp(q1, CurrentCar.carControl.ABSVelocityOrientation, 0.3f);
        q2 = Quaternion.Slerp(q2, q1, (rotationFactor + 1) * Time.deltaTime);

        // Damp the height
        var wantedHeight = Mathf.Clamp(CameraChanger.cursor_goal.x * 80, -0.4f, 201) + target.position.y + height + extra_high;
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);


        var currentRotation = q2;
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target

        // Set the height of the camera

        targetRotation = currentRotation;
        targetPosition = target.position;
        // The camera is placed distance+extra_distance behind the target along the damped yaw.
        // Only its x and z are kept; the damped height replaces y.
        targetPosition -= targetRotation * Vector3.forward * (distance + extra_distance);
        tmp_vec.x = targetPosition.x;
        tmp_vec.y = currentHeight;
        tmp_vec.z = targetPosition.z;
        targetPosition = tmp_vec;

        transform.position = targetPosition;

        // Always look at the target
        transform.LookAt(target.transform.position + Vector3.up * 0.5f, AccleSteering.CameraAutoRotate * transform.right + Vector3.up * 100);
        // The shake grows with the camera's speed up to 50, after which it stays constant.
        transform.position += (0.3f * transform.right * Mathf.PerlinNoise(0.1f * (transform.position.z + transform.position.x), 0.2f * transform.position.y) * 0.0002f * Mathf.Clamp(velocity.magnitude, 0, 50) +
            Stuff.MathfUtilities.PerlinNoise3d(transform.position / 5) * 0.0003f * Mathf.Clamp(velocity.magnitude, 0, 50));
    }
}
