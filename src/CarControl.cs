/*
 * Runs the car's physics step by step. It rebuilds each wheel's camber rotation and sideways grip,
 * splits motor and brake slip between the axles, and pushes steering, traction and drag into the
 * wheels and rigidbody. Update computes the steer angles, forward speed and speed-dependent grip,
 * and the following FixedUpdate steps read them. The drift angle comes from local sideways
 * velocity; it is smoothed and checked against 45, 60, 90 and 120 degree thresholds for
 * achievements. InicializeRigidbody must run, from Start or Restart, before a collision can play
 * the crash sound it caches.
 */
using UnityEngine;

public class CarControl : MonoBehaviour
{

    /// <summary>
    /// Picks how CalculateSteerAngles sets the two front wheels. NONE gives both the same angle;
    /// the other two derive one wheel from the other using the front track and the FR-to-RR
    /// distance.
    /// </summary>
    public enum Ackermann
    {
        ANTY_ACKERMANN,
        NONE,
        PRO_ACKERMANN
    }

    /// <summary>
    /// Every wheel is rolled about its local Z by Negatyw * 1.8 degrees (minus on the left, plus on
    /// the right). UpdateAxis also scales its widening by this value through
    /// widht_negative_dependency.
    /// </summary>
    public float Negatyw = 0;
    public float Caster = 0;
    /// <summary>
    /// Lerp factor for UpdateAxis: 0 keeps the captured wheel positions and 1 adds the full extra
    /// width (Vector3.Lerp clamps it).
    /// </summary>
    public float AxisWidth = 0.0f;
    /// <summary>
    /// Right-side wheel local positions, captured once; the left wheels are mirrored from them by
    /// negating X.
    /// </summary>
    private Vector3 rightFrontAxisMin;
    private Vector3 rightRearAxisMin;
    private Vector3 frontAxisMax;
    private Vector3 rearAxisMax;
    public float frontAxisExtraWidth;
    public float rearAxisExtraWidth;
    public float widht_negative_dependency;

    public CarWheel WheelFL = null;
    public CarWheel WheelFR = null;
    public CarWheel WheelRL = null;
    public CarWheel WheelRR = null;
    public CarAntiRollBar AntiRollFront = null;
    public CarAntiRollBar AntiRollRear = null;
    public Transform CenterOfMass = null;
    public CarWheel.CarFrictionCurve Front_ForwardWheelFriction;
    public CarWheel.CarFrictionCurve Front_SidewaysWheelFriction;
    public CarWheel.CarFrictionCurve Rear_ForwardWheelFriction;
    public CarWheel.CarFrictionCurve Rear_SidewaysWheelFriction;
    public bool optimized = false;
    /// <summary>
    /// Written every frame by CarMain.SendInput: steer clamped to -1..1, the pedals to 0..1.
    /// </summary>
    public float steerInput = 0.0f;
    public float motorInput = 0.0f;
    public float motorInputSmooth = 0.0f;
    public float brakeInput = 0.0f;
    public float handbrakeInput = 0.0f;
    /// <summary>
    /// Recomputed in Update from frontSidewaysGrip and rearSidewaysGrip, speed and slide, then used
    /// as the wheels' sideways force factors.
    /// </summary>
    private float _frontSidewaysGrip = 0.0f;
    private float _rearSidewaysGrip = 0.0f;
    public bool serviceMode = false;
    public bool tractionV3 = false;


    /// <summary>
    /// Drive and brake slip before and after the axle split; the motor value has the gear's sign.
    /// </summary>
    private float m_motorSlip = 0.0f;
    private float m_brakeSlip = 0.0f;
    private float m_frontMotorSlip = 0.0f;
    private float m_frontBrakeSlip = 0.0f;
    private float m_rearMotorSlip = 0.0f;
    private float m_rearBrakeSlip = 0.0f;
    /// <summary>
    /// Front wheel steer angles in degrees from CalculateSteerAngles, written to the WheelColliders
    /// in FixedUpdate.
    /// </summary>
    private float m_steerL = 0.0f;
    private float m_steerR = 0.0f;
    /// <summary>
    /// Copied from steerMax in FixedUpdate and used as the clamp in CalculateSteerAngles, so it is
    /// 0 until the first physics step.
    /// </summary>
    private float m_steerAngleMax = 0.0f;

    /// <summary>
    /// Makes the positions be captured once, so repeated UpdateAxis calls widen from the original
    /// spots instead of compounding.
    /// </summary>
    private bool InicializedAxisWidth = false;

    /// <summary>
    /// Rotation from world forward to the horizontal travel direction, eased toward the car's
    /// heading at low speed.
    /// </summary>
    public Quaternion ABSVelocityOrientation;
    public Vector3 OrientationXZ;
    public Vector3 ForwardOrientationXZ;
    public Vector3 RightOrientationXZ;


    CarSound carSound;

    /// <summary>
    /// Absolute drift angle in degrees, eased toward |drift_x_angle| every step.
    /// </summary>
    public float HardLerpedDriftABSAngle;
    public float forwardSpeed;
    public float upSpeed;
    public float rightVelocity;
    public float velocityAngle;
    public float drift_x_angle;
    private float dR0;
    private float dR1;
    private float prostowanie;


    public Ackermann steering_geometry = Ackermann.NONE;
    public float tiresCondition = 1.0f; // 0..1
    public int gearInput = +1; // -1:R, 0:N, +1:D
    public float steerMax = 45;
    public float motorMax = 1.0f;
    public float brakeMax = 1.0f;
    public float autoSteerLevel = 1.0f;
    public bool autoMotorMax = true;
    public bool autoBrakeMax = true;
    public float antiRollLevel = 1.0f;
    public float motorPerformancePeak = 5.0f;

    public float motorForceFactor = 1.0f;
    public float motorBalance = 0.5f;
    public float brakeForceFactor = 1.5f;
    public float brakeBalance = 0.5f;
    public float sidewaysDriftFriction = 0.35f;
    public float staticFrictionMax = 1500f;
    public float frontSidewaysGrip = 1.0f;
    public float rearSidewaysGrip = 1.0f;
    public float airDrag = 6.6f;
    public float frictionDrag = 30.0f;
    public float rollingFrictionSlip = 0.075f;
    public float maxSpeed = 40.0f;


    private float m_maxRollAngle = 45.0f;


    public bool gripSlowSpeed = true;

    public float sign2 = 10;

    /// <summary>
    /// Maps only the sign of gearInput, so any positive value reads as "D".
    /// </summary>
    public string getGear()
    {
        return gearInput > 0 ? "D" : gearInput < 0 ? "R" : "N";
    }

    public float getMotor()
    {
        return motorInput;
    }

    public float getBrake()
    {
        return brakeInput;
    }

    public float getHandBrake()
    {
        return handbrakeInput;
    }

    public float getSteerL()
    {
        return m_steerL;
    }

    public float getSteerR()
    {
        return m_steerR;
    }

    public float getMaxRollAngle()
    {
        return m_maxRollAngle;
    }

    /// <summary>
    /// All four wheels must be assigned. Right wheels move +X and mirrored left wheels move -X by
    /// extra width * (1 + widht_negative_dependency * Negatyw) * AxisWidth; e.g. extra 0.1,
    /// dependency 0, AxisWidth 0.5 gives 0.05 outward.
    /// </summary>
    public void UpdateAxis()
    {

        if (!InicializedAxisWidth)
        {
            rightRearAxisMin = WheelRR.transform.localPosition;
            rightFrontAxisMin = WheelFR.transform.localPosition;
            InicializedAxisWidth = true;
        }

        Vector3 localRearAxisL = rightRearAxisMin;
        localRearAxisL.x = -localRearAxisL.x;

        Vector3 localFrontAxisL = rightFrontAxisMin;
        localFrontAxisL.x = -localFrontAxisL.x;

        float mnoznik = 1 + widht_negative_dependency * Negatyw;

        WheelRR.transform.localPosition = Vector3.Lerp(rightRearAxisMin, rightRearAxisMin + mnoznik * Vector3.right * rearAxisExtraWidth, AxisWidth);
        WheelRL.transform.localPosition = Vector3.Lerp(localRearAxisL, localRearAxisL - mnoznik * Vector3.right * rearAxisExtraWidth, AxisWidth);

        WheelFR.transform.localPosition = Vector3.Lerp(rightFrontAxisMin, rightFrontAxisMin + mnoznik * Vector3.right * frontAxisExtraWidth, AxisWidth);
        WheelFL.transform.localPosition = Vector3.Lerp(localFrontAxisL, localFrontAxisL - mnoznik * Vector3.right * frontAxisExtraWidth, AxisWidth);
    }

    /// <summary>
    /// Enables the four wheel components together with the car; ApplyEnabled skips unassigned
    /// wheels.
    /// </summary>
    void OnEnable() {
		ApplyEnabled(WheelFL, true);
		ApplyEnabled(WheelFR, true);
		ApplyEnabled(WheelRL, true);
		ApplyEnabled(WheelRR, true);
	}

	void OnDisable() {
		ApplyEnabled(WheelFL, false);
		ApplyEnabled(WheelFR, false);
		ApplyEnabled(WheelRL, false);
		ApplyEnabled(WheelRR, false);
	}

    /// <summary>
    /// Any collision replays the crash clip at volume 0.8 while sound and gameplay are on; carSound
    /// is only set by InicializeRigidbody.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (CarSound.active && GameplayManager.Instance.gameplayOn)
        {     
            carSound.Crash01.mute = false;
            carSound.Crash01.volume = 0.8f;
            carSound.Crash01.Play();
        } 
    }

   

    /// <summary>
    /// Caches the car's sound, sets the centre of mass and the roll limit, and in optimized mode
    /// pushes the shared wheel settings once.
    /// </summary>
    public void InicializeRigidbody()
    {


        carSound = CurrentCar.carSound;

        if (CenterOfMass)
        {
			// Local position scaled per axis by the car's local scale.
			this.rigidbody.centerOfMass = new Vector3(
					CenterOfMass.localPosition.x * this.transform.localScale.x,
					CenterOfMass.localPosition.y * this.transform.localScale.y,
					CenterOfMass.localPosition.z * this.transform.localScale.z
				);
        }

		WheelCollider wheelCollider = WheelFL.GetComponent<WheelCollider>();
		// Offset between the centre of mass and the FL wheel, in the car's local space.
		Vector3 wheelPosition = this.rigidbody.centerOfMass - transform.InverseTransformPoint(wheelCollider.transform.position);
		// Vertical reach is offset y + radius + half the suspension travel; atan2(lateral,
		// vertical) gives the angle, e.g. 0.8 lateral over 0.8 vertical gives 45 degrees, which
		// getMaxRollAngle returns.
		float Extra =  Mathf.Abs((wheelPosition.y + wheelCollider.radius + wheelCollider.suspensionDistance / 2) * this.transform.localScale.y);
        float Extra1 = Mathf.Abs(wheelPosition.x * this.transform.localScale.x);
		m_maxRollAngle = Mathf.Atan2(Extra1,Extra) * Mathf.Rad2Deg;
        
		// Caps spin at 20 radians per second.
		this.rigidbody.maxAngularVelocity = 20.0f;
        
		this.rigidbody.useConeFriction = false;
		// FixedUpdate also applies the common parameters every step, whether optimized or not.
		if (optimized)
		{
			ApplyCommonParameters(WheelFL);
			ApplyCommonParameters(WheelFR);
			ApplyCommonParameters(WheelRL);
			ApplyCommonParameters(WheelRR);
			WheelFL.RecalculateStuff();
			WheelFR.RecalculateStuff();
			WheelRL.RecalculateStuff();
			WheelRR.RecalculateStuff();
		}
    }
    /// <summary>
    /// Reloads paint and upgrade components, then reapplies the physics setup, then reloads rims,
    /// in that order.
    /// </summary>
    public void Restart()
    {
        GetComponent<ChangeCarpaint>().Load();
        GetComponent<CarUpgrades>().Load();
        InicializeRigidbody();
        RimsContainer.Instance.Load();
    }

    void Start()
    {
        InicializeRigidbody();
    }

    /// <summary>
    /// Replaces the wheel's whole local rotation every physics step, so any other rotation set on
    /// that transform is lost.
    /// </summary>
    void ApplyLeftParametrs(CarWheel Wheel)
    {
        Wheel.transform.localRotation = Quaternion.Euler(0, 0, -Negatyw * 3.6f / 2);
    }
    void ApplyRightParametrs(CarWheel Wheel)
    {
        Wheel.transform.localRotation = Quaternion.Euler(0, 0, Negatyw * 3.6f / 2);
    }

    void FixedUpdate()
    {
        // Negated yaw rate around world up; its sign is compared with the steer direction, and
        // Mathf.Sign treats 0 as +1.
        float negatedYawRate = -Vector3.Dot(this.rigidbody.angularVelocity,Vector3.up);

        float frontSidewaysGripL = 1.0f;

        // When steering opposes the yaw (countersteer) the grip value runs from 0.495 to 0.99 with
        // steer size; otherwise it falls with gas, from 1 at no gas to 0 at full gas.
        if (Mathf.Sign(steerInput) != Mathf.Sign(negatedYawRate))
        {
            frontSidewaysGripL = 0.99f * (0.5f + 0.5f*Mathf.Abs(steerInput));
        }
        else
        {
            frontSidewaysGripL = 1.0f - motorInput;
        }
        ApplyLeftParametrs(WheelFL);
		ApplyLeftParametrs(WheelRL);
		ApplyRightParametrs(WheelFR);
		ApplyRightParametrs(WheelRR);


		ApplyCommonParameters(WheelFL);
		ApplyCommonParameters(WheelFR);
		ApplyCommonParameters(WheelRL);
		ApplyCommonParameters(WheelRR);

        Vector3 localVelocity = transform.InverseTransformDirection(rigidbody.velocity);

        // Equals 0.1 * x² / |v| for local sideways speed x, so it is never negative; e.g. 10 m/s
        // purely sideways gives 1.
        rightVelocity = 0.1f * localVelocity.x * Vector3.Dot(rigidbody.velocity.normalized, transform.right.normalized);

        int localDirection = (int)Mathf.Sign(localVelocity.x);
        // Vector3.Angle gives 0..180 degrees between forward and horizontal velocity, signed by
        // the side of the slide; e.g. sliding 45 degrees right gives +45.
        velocityAngle = Vector3.Angle(Vector3.forward, localVelocity - localVelocity.y * Vector3.up) * localDirection;
        // The angle counts fully only once rightVelocity reaches 1; smaller slides scale it down.
        drift_x_angle =1* velocityAngle * Mathf.Clamp01(rightVelocity*1);


        // Inside FixedUpdate, Time.deltaTime is the fixed step, e.g. 0.02 moves the value 2%
        // toward its target each step.
        HardLerpedDriftABSAngle = Mathf.Lerp(HardLerpedDriftABSAngle, Mathf.Abs(drift_x_angle) ,Time.deltaTime);
		
        // The thresholds are nested, so passing 90 also triggers the 45 and 60 achievements in the
        // same step.
        if(HardLerpedDriftABSAngle > 45)
        {
            AchievementsManager.Drift45.Achieve(false);
            if (HardLerpedDriftABSAngle > 60)
            {
                AchievementsManager.Drift60.Achieve(false);
                if (HardLerpedDriftABSAngle > 90)
                {
                    AchievementsManager.Drift90.Achieve(false);
                   	if (HardLerpedDriftABSAngle > 120)
					{
						AchievementsManager.Drift120.Achieve(false);
					}
				}
			}
        }
        float miniDrift = rightVelocity / 5.0f;

        float rightLeftSideSteerMinus = Mathf.Clamp(-miniDrift, -1.0f, 0.0f);
        float LeftRightSideSteerMinus = Mathf.Clamp(miniDrift, -1.0f, 0.0f);

        // Full handbrake halves rear grip, and every 10 degrees of positive drift angle removes
        // the rest; e.g. 5 degrees with no handbrake gives 0.5.
        float RearDriveGrip = Mathf.Clamp01(1.0f - 0.5f * handbrakeInput - drift_x_angle / 10);

        // Mathf.Lerp clamps t: 1.5 at or below 14 m/s, 1.0 at or above 15 m/s, linear between.
        float frontGrip = Mathf.Lerp(1.0f, 1.5f, 15.0f - Mathf.Abs(forwardSpeed));

        ApplyFrontParameters(true, WheelFL, 1.0f + rightLeftSideSteerMinus / 2, frontSidewaysGripL / 2, frontGrip);
        ApplyFrontParameters(true, WheelFR, 1.0f + LeftRightSideSteerMinus / 2, frontSidewaysGripL / 2, frontGrip);

        // For RL, rightVelocity 0.5 gives miniDrift 0.1 and a factor of 1 - 0.4 = 0.6; the factor
        // reaches 0 at rightVelocity 1.25.
        ApplyRearParameters(WheelRL, 1.0f + rightLeftSideSteerMinus * 4, RearDriveGrip);
        ApplyRearParameters(WheelRR, 1.0f + LeftRightSideSteerMinus * 4, RearDriveGrip);

        m_motorSlip = motorInput * motorMax;
		m_brakeSlip = brakeInput * brakeMax;

        // Keeps the previous step's value before computing the new one.
        dR0 = dR1;

        dR1 = Vector3.Dot(transform.right,rigidbody.velocity) * rigidbody.velocity.magnitude;

        

        // 0.95 with no handbrake, 0 at full handbrake. Moving forward adds up to 10 more, the most
        // when not steering.
        rigidbody.angularDrag = 0.95f * (1.0f - 1.0f * handbrakeInput);

        

		if (forwardSpeed > 0)
		{
          rigidbody.angularDrag += (1.0f - frontSidewaysGripL * Mathf.Abs(steerInput) ) * 10;
		}

		// Neutral removes drive and reverse negates it, so ApplyTraction sees a signed slip.
		if (gearInput == 0)
		{
			m_motorSlip = 0.0f;
		} else if (gearInput < 0)
		{
			m_motorSlip = - m_motorSlip;
		}

		// The axle on the favoured side keeps full slip and the other scales linearly; e.g.
		// motorBalance 0.75 gives front 0.5 * slip and rear full, and 0.5 gives both full.
		if (motorBalance >= 0.5f)
		{
			m_frontMotorSlip = m_motorSlip * (1.0f - motorBalance) * 2.0f;
            m_rearMotorSlip = m_motorSlip;
		}
		else
		{
			m_frontMotorSlip = m_motorSlip;
            m_rearMotorSlip = m_motorSlip * motorBalance * 2.0f;
		}

		if (brakeBalance >= 0.5f)
		{
			m_frontBrakeSlip = m_brakeSlip * (1.0f - brakeBalance) * 2.0f;
			m_rearBrakeSlip = m_brakeSlip;
		}
		else
		{
			m_frontBrakeSlip = m_brakeSlip;
			m_rearBrakeSlip = m_brakeSlip * brakeBalance * 2.0f;
		}

        // Only the rear wheels get drive and handbrake; the front wheels get brake slip only.
        ApplyTraction(WheelFL, 0.0f, m_frontBrakeSlip,0);
        ApplyTraction(WheelFR, 0.0f, m_frontBrakeSlip,0);
        ApplyTraction(WheelRL, m_rearMotorSlip, m_rearBrakeSlip,handbrakeInput);
        ApplyTraction(WheelRR, m_rearMotorSlip, m_rearBrakeSlip,handbrakeInput);

        m_steerAngleMax = steerMax;
        WheelFL.getWheelCollider().steerAngle = m_steerL;
        WheelFR.getWheelCollider().steerAngle = m_steerR;

		if (!serviceMode)
        {
			// Quadratic drag -A·v·|v| plus linear drag -B·v. With the defaults, A ≈ 4.26 and B ≈
			// 127.7, so at 10 m/s that is about 426 N and 1277 N. Skipped in service mode.
			float AirDensity = 1.29f;
        	float A = 0.5f * airDrag * AirDensity;
        	float B = frictionDrag * A;

        
            Vector3 fAirDrag = -A * rigidbody.velocity * rigidbody.velocity.magnitude;
        	Vector3 fFrictionDrag = - B * rigidbody.velocity;

         	rigidbody.AddForce(fAirDrag + fFrictionDrag);
		}
        // Scales with (1 - tiresCondition)^8: zero at condition 1, and about 391 · v·|v| at
        // condition 0.5.
        Vector3 ST = (-100000f * Mathf.Pow((1-tiresCondition),8) ) * rigidbody.velocity * rigidbody.velocity.magnitude;

        rigidbody.AddForce(ST);

        // Yaw torque against the drift angle, 30 units per degree, around the car's up axis.
        rigidbody.AddTorque(-drift_x_angle * transform.up * 30);

        // Horizontal projections of the car axes; they are not renormalised when the car tilts.
        ForwardOrientationXZ = transform.forward - transform.forward.y * Vector3.up;
        RightOrientationXZ = transform.right - transform.right.y * Vector3.up;

        Vector3 VelXZ = rigidbody.velocity - rigidbody.velocity.y * Vector3.up;

        // The forward part uses the absolute dot product, so reversing still points the direction
        // ahead while the sideways part keeps its sign.
        Vector3 Orientation0 = ForwardOrientationXZ * Mathf.Abs(Vector3.Dot(ForwardOrientationXZ,VelXZ));
        Vector3 Orientation1 = RightOrientationXZ * Vector3.Dot(RightOrientationXZ, VelXZ);


        VelXZ = Orientation0 + Orientation1;



        // The weight is 1 once the rebuilt velocity reaches 2 m/s and 0 at rest, where the
        // orientation falls back to the car's heading.
        float VelXZmag = Mathf.Clamp01(VelXZ.magnitude / 2);

        ABSVelocityOrientation = Quaternion.FromToRotation(Vector3.forward, VelXZ * VelXZmag + (1f-VelXZmag) * (transform.forward - transform.forward.y * Vector3.up));

    }

    /// <summary>
    /// Runs once per frame; its steer angles and grips feed the next physics steps.
    /// </summary>
    void Update()
    {

        // Eases toward motorInput at half of Time.deltaTime per frame, so it lags by a few
        // seconds.
        motorInputSmooth = Mathf.Lerp(motorInputSmooth, motorInput, Time.deltaTime * 0.5f);

        // Held at 1 every frame, which makes the wear drag in FixedUpdate zero.
        tiresCondition = 1;

        CalculateSteerAngles();

        forwardSpeed = transform.InverseTransformDirection(rigidbody.velocity).z;

        if (gripSlowSpeed)
        {
            // 0.2 at rest, 0.1 at 50 m/s forward, 0 at 100 m/s, 0.4 at 100 m/s in reverse, so grip
            // is raised most when slow.
            float NormalizedGripForCars = 0.2f * (1 - Mathf.Clamp(forwardSpeed / 100, -1.0f, 1.0f));

            _frontSidewaysGrip = (1 + NormalizedGripForCars) * frontSidewaysGrip;
            _rearSidewaysGrip = (1 + NormalizedGripForCars) * rearSidewaysGrip;
        }
        else
        {
            _frontSidewaysGrip = frontSidewaysGrip;
            // Rear grip fades to zero as rightVelocity goes from 1 to 2.
            _rearSidewaysGrip = rearSidewaysGrip * Mathf.Clamp01(2 - rightVelocity); 
        }

        // Sliding while on the gas cuts grip: front drops once rightVelocity * motorInput passes
        // 0.8 and is zero at 1.8; rear drops past 0.5 and is zero at 1.5.
        _frontSidewaysGrip = _frontSidewaysGrip * Mathf.Clamp01(1.8f - (rightVelocity * motorInput));
        _rearSidewaysGrip = _rearSidewaysGrip * Mathf.Clamp01(1.5f - (rightVelocity * motorInput));
    }

    void ApplyEnabled(CarWheel Wheel, bool enable)
    {
        if (Wheel != null)
        {
            Wheel.enabled = enable;
        }
    }

	/// <summary>
	/// staticFrictionMax is multiplied by 1000 on the way, so the default 1500 becomes 1,500,000.
	/// </summary>
	void ApplyCommonParameters(CarWheel Wheel)
	{
		Wheel.brakeForceFactor = brakeForceFactor;
		Wheel.motorForceFactor = motorForceFactor;
		Wheel.performancePeak = motorPerformancePeak;
		Wheel.sidewaysDriftFriction = sidewaysDriftFriction;
		Wheel.staticFrictionMax = staticFrictionMax * 1000;
		Wheel.serviceMode = serviceMode;
		Wheel.optimized = optimized;
	}

    /// <summary>
    /// Loads the front friction curves and sets grip to _frontSidewaysGrip * (1 - ts/2) *
    /// extraGrip; e.g. ts 0.5 and extraGrip 1.5 give 1.125 * _frontSidewaysGrip.
    /// </summary>
    void ApplyFrontParameters(bool left, CarWheel Wheel, float comberGripLose,float ts,float extraGrip)
    {
        Wheel.ForwardWheelFriction = Front_ForwardWheelFriction;
        Wheel.SidewaysWheelFriction = Front_SidewaysWheelFriction;

        float turndrift = Mathf.Sign(steerInput) * (1 - Mathf.Abs(steerInput) ) * motorInput;
        turndrift *= rightVelocity;

        turndrift = 1 - turndrift;
        turndrift = Mathf.Clamp01(turndrift);

        float stearGripLoseWithAngularVelocity = Mathf.Clamp01(Mathf.Abs(m_stearLV) / 340) + Mathf.Clamp01(Mathf.Abs(m_stearRV) / 340);
        stearGripLoseWithAngularVelocity *= 0.5f;
        stearGripLoseWithAngularVelocity = 1-stearGripLoseWithAngularVelocity;

        Wheel.sidewaysForceFactor = 
            _frontSidewaysGrip * 
                (1.0f - ts / 2) * extraGrip;
    }

    /// <summary>
    /// Rear grip is the product of tire condition, the per-frame rear grip, the slide loss from
    /// FixedUpdate and RearDriveGrip.
    /// </summary>
    void ApplyRearParameters(CarWheel Wheel, float comberGripLose, float brakeGripLose)
    {
        Wheel.ForwardWheelFriction = Rear_ForwardWheelFriction;
        Wheel.SidewaysWheelFriction = Rear_SidewaysWheelFriction;

        Wheel.sidewaysForceFactor =
            tiresCondition * _rearSidewaysGrip * comberGripLose * brakeGripLose;
    }

	/// <summary>
	/// Sets the wheel's brake and drive inputs from the axle's signed motor slip, brake slip and
	/// handbrake.
	/// </summary>
	void ApplyTraction(CarWheel Wheel, float motorSlip, float brakeSlip,float handBrakeInput)
	{
		float peakSlip = Wheel.getForwardPeakSlip();
		float maxSlip = Wheel.getForwardMaxSlip();

		WheelHit hit;
		float motorInputSlip, absMotorSlip = Mathf.Abs(motorSlip);
		if (Wheel.getWheelCollider().GetGroundHit(out hit))
		{
            
            Quaternion rot = Quaternion.AngleAxis(Wheel.getWheelCollider().steerAngle, Wheel.transform.up);
            Vector3 wheelDir =  rot * Wheel.transform.forward;

            Vector3 localVelocityAtWheel = rigidbody.GetPointVelocity (hit.point);

			if (hit.collider.attachedRigidbody) {
				localVelocityAtWheel -= hit.collider.attachedRigidbody.GetPointVelocity (hit.point);
			}

				float localVelocityAtWheelZ = Mathf.Abs(Vector3.Dot (localVelocityAtWheel, wheelDir));

				if (localVelocityAtWheelZ + peakSlip <= motorMax) {
					motorInputSlip = absMotorSlip - localVelocityAtWheelZ;
					if (motorInputSlip < 0) {
						motorInputSlip = 0;
					} else if (autoMotorMax && motorInputSlip > peakSlip) {
						motorInputSlip = peakSlip;
					}
				} else {
                float tractionFactor;
                    if (tractionV3)
						tractionFactor = Mathf.Lerp(peakSlip, 0.0f, Mathf.InverseLerp(motorMax - peakSlip, maxSpeed, localVelocityAtWheelZ));
                    else
                        tractionFactor = peakSlip;

                    motorInputSlip = tractionFactor * absMotorSlip / motorMax;
            }

            if (motorSlip < 0)
            {
                motorInputSlip = -motorInputSlip;
            }
		} else
		{
			motorInputSlip = motorSlip;
		}

        // Handbrake is scaled by the wheel's forward max slip; e.g. brake 0.3, handbrake 0.5 and
        // max slip 2 give 1.
        brakeSlip = Mathf.Max(brakeSlip, handBrakeInput * maxSlip);
        
        if(motorSlip != 0)
        {
            // Ten times the signed, traction-limited slip; e.g. full reverse at rest with motorMax 1
            // and peak slip 1 gives -10.
            Wheel.motorInput = 10 * motorInputSlip;
        }
        else
        {
            Wheel.motorInput = 0;
        }
        
        Wheel.brakeInput = brakeSlip;
	}

    /// <summary>
    /// Computes both front angles from steerInput by the chosen geometry, then their rates of
    /// change.
    /// </summary>
    void CalculateSteerAngles()
    {

        m_steerL0 = m_steerL;
        m_steerR0 = m_steerR;

        float modmodDis, modDis;

        // modDis is the front track (FL to FR); modmodDis is the FR-to-RR distance, used as the
        // wheelbase.
        Vector3 frontAxleWheelDist = WheelFL.transform.position - WheelFR.transform.position;
        modDis = frontAxleWheelDist.magnitude;

        Vector3 RearAxleWheelDist = WheelFR.transform.position - WheelRR.transform.position;
        modmodDis = RearAxleWheelDist.magnitude;

        // Sets the wheel on the turn side from input and gives the other wheel cot = cot(angle) +
        // track/base, so it steers less; e.g. 30 degrees, track 1.5, base 2.5 gives cot 2.332 and
        // about 23.2 degrees.
        if (steering_geometry == Ackermann.PRO_ACKERMANN)
        {
            if (steerInput > 0)
            {
                m_steerR = steerMax * steerInput;
                if (m_steerR > m_steerAngleMax) m_steerR = m_steerAngleMax;
                m_steerL = Mathf.Rad2Deg *
                            Mathf.Atan(1 /
                                (Mathf.Tan(((90 - m_steerR) * Mathf.Deg2Rad)) + modDis / modmodDis));



            }
            else if (steerInput < 0)
            {
                m_steerL = steerMax * steerInput;
                if (m_steerL < -m_steerAngleMax) m_steerL = -m_steerAngleMax;
                m_steerR = -Mathf.Rad2Deg *
                            Mathf.Atan(1 /
                                (Mathf.Tan(((90 + m_steerL) * Mathf.Deg2Rad)) + modDis / modmodDis));
            }
            else
            {
                m_steerL = 0;
                m_steerR = 0;
            }
        }
        else if (steering_geometry == Ackermann.NONE)
        {
            if (steerInput != 0)
            {
                m_steerL = m_steerR = steerMax * steerInput;
            }
            else
            {
                m_steerL = 0;
                m_steerR = 0;
            }
        }
        else if (steering_geometry == Ackermann.ANTY_ACKERMANN)
        {
            if (steerInput < 0)
            {
                m_steerR = steerMax * steerInput;
                if (m_steerR > m_steerAngleMax) m_steerR = m_steerAngleMax;
                m_steerL = Mathf.Rad2Deg *
                            Mathf.Atan(1 /
                                (Mathf.Tan(((90 - m_steerR) * Mathf.Deg2Rad)) + modDis / modmodDis));



            }
            else if (steerInput > 0)
            {
                m_steerL = steerMax * steerInput;
                if (m_steerL < -m_steerAngleMax) m_steerL = -m_steerAngleMax;
                m_steerR = -Mathf.Rad2Deg *
                            Mathf.Atan(1 /
                                (Mathf.Tan(((90 + m_steerL) * Mathf.Deg2Rad)) + modDis / modmodDis));
            }
            else
            {
                m_steerL = 0;
                m_steerR = 0;
            }
        }

        // Steering rates in degrees per second, from the angles saved at the start of this call.
        m_stearLV = (m_steerL - m_steerL0) / Time.deltaTime;
        m_stearRV = (m_steerR - m_steerR0) / Time.deltaTime;
    }

    private float m_stearLV=0;
    private float m_stearRV=0;

    float m_steerL0 = 0;
    float m_steerR0 = 0;
};
