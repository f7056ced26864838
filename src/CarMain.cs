/*
 * Each frame it turns touch-screen values into steer, motor, brake and handbrake commands for the
 * current car's CarControl. Which pedal is pressed decides drive, reverse or neutral. SelectCar
 * must run first: it caches the car's CarControl and CarSettings and points the follow camera.
 * Update skips input while those settings request external input.
 */
using UnityEngine;

public class CarMain : SingletonBehaviour<CarMain>
{

    public GameObject[] Cars;
    public int startupCar = 0;
    /// <summary>
    /// Set from outside this class to override SendInput with brake 0.8 or steer -0.8.
    /// </summary>
    public static bool constantBrake;
    public static bool constantMaxStear;
    public CameraControl MainCamera;
    public Light MainLight;
    public Rigidbody Payload;

    public bool showHelp = false;
    /// <summary>
    /// When true, SendInput reads the gas pedal as the brake pedal, which selects reverse.
    /// ReverseGasSwitch toggles it and Gas clears it.
    /// </summary>
    public bool reverse = false;
    public bool reverseRequiresStop = true;
    public float slowTime = 0.25f;


    int m_currentCar;
    CarControl m_Car;
    CarSettings m_CarSettings;
    CarCameras m_CarCameras;
    bool m_bBrakeRelease;

    public Transform MainMenuStartPosition;
    public Transform StartPosition;

    public static bool inMenuCarMove = true;
    

    public bool guiEnabled = true;

    /// <summary>
    /// Null until SelectCar runs.
    /// </summary>
    public CarControl currentCar
    {
        get
        {
            return m_Car;
        }
    }

    void Awake()
    {
    }

    void Start()
    {
    }

    public void SetStartPosition(Transform startPosition)
    {
        CurrentCar.transform.position = startPosition.position;               
        CurrentCar.transform.rotation = startPosition.rotation;
    }

    /// <summary>
    /// Gas must exceed 0.2 to pick drive; lighter presses leave neutral.
    /// </summary>
    float GEARSPEEDMIN = 0.2f;
    void Update()
    {
        // m_CarSettings is set by SelectCar, which must have run before this.
        if (!m_CarSettings.externalInput)
            SendInput();
    }
    public void SelectCar()
    {
        m_Car = CurrentCar.carControl;
        m_CarSettings = m_Car.GetComponent<CarSettings>();
        MainCamera.GetComponent<CamSmoothFollow>().target = CurrentCar.carVisual.Camera_Target;
    }
  
    public void ReverseGasSwitch()
    {
        reverse = !reverse;
    }

    public void Gas()
    {
        reverse = false;
    }



    /// <summary>
    /// Any brake press selects reverse and becomes the motor command with brake zero. E.g. gas 0.5
    /// gives D with motor 0.5; brake 0.3 gives R with motor 0.3; gas 0.1 gives N with motor 0.
    /// </summary>
    void SendInput()
    {
        float steer = 0;
        float gas = 0;
        float breake = 0;
        float handBreake = 0;

        if(TouchSteering.Instance.steerValue != 0)
        {
            steer = Mathf.Clamp(TouchSteering.Instance.steerValue, -1.0f, 1.0f);
        }

        if(TouchSteering.Instance.breakValue != 0)
        {
            breake = Mathf.Clamp01(TouchSteering.Instance.breakValue);
        }

        if(TouchSteering.Instance.gasValue != 0)
        {
            gas = Mathf.Clamp01(TouchSteering.Instance.gasValue);        
        }

        if(TouchSteering.Instance.handBreakValue != 0)
        {
            handBreake = Mathf.Clamp01(TouchSteering.Instance.handBreakValue);
        }

        if (reverse)
        {
            breake = gas;
            gas = 0;
        }
        
        float velocalong = Vector3.Dot(CurrentCar.rigidBody.velocity, CurrentCar.transform.right);
        velocalong *= velocalong;
        float gasv = 0;
        float brakev = 0;
        if (gas > GEARSPEEDMIN && breake <= 0.0f)
        {
            CurrentCar.carControl.gearInput = 1;
            gasv = gas;
            brakev = breake;
        }
        else if (breake > 0.0f)
        {
            CurrentCar.carControl.gearInput = -1;
            gasv = breake;
            brakev = 0;
        }
        else
        {
            CurrentCar.carControl.gearInput = 0;
        }

        if(constantBrake)
        {
            brakev = 0.8f;
        }

        if(constantMaxStear)
        {
            steer = -0.8f;
        }

        CurrentCar.carControl.steerInput = steer;
        CurrentCar.carControl.motorInput = gasv;
        CurrentCar.carControl.brakeInput = brakev;
        CurrentCar.carControl.handbrakeInput = handBreake;
    }


}
