/*
 * Turns touches and device tilt into steering, gas, reverse and handbrake values for the car. Each
 * Update clears gas and handbrake, eases the steering back toward centre (or toward tilt input in
 * ACCEL mode), and then raycasts every touch into the overlay colliders. OnTouch then dispatches
 * by collider tag. The control mode is static, stored in PlayerPrefs and loaded on first read, and
 * ChangeMode switches between two groups of mode-specific objects.
 */
using UnityEngine;

public class TouchSteering : SingletonBehaviour<TouchSteering> {
	public static bool buttonSteering;

	
	
	public Transform steeringWheel;
	public Transform gasPedal;
	public Transform turnLeftButton;
	public Transform turnRightButton;
	public Transform gasMin;
	public Transform gasMax;
	public ExtraTimeButton extraTimeButton;
	public Transform arrowMin; 
	public Transform arrowMax;	
	public FingerPrint gasPedal_fingerPrint;
	public Transform arrowControls;
	public Camera parentCamera;

	public float steerValue;
	public float gasValue;
	public float breakValue;
	public float handBreakValue;
	public float cameraRotation;
	public float angle;
	
	public float maxAngle=540f;
	float rotationSpeed=90.0f;
	float steeringWheelRotationSpeed=3.0f;
	
	int activeTouch=-1;
	int direction;
	Rect touchZone;
	Vector2 wheelCenter;
	Vector2 startPosition;
	Vector2 lastPosition;
	Vector2 touchPosition;
	Vector2 relativePosition;
	Vector2 desiredPosition;
	Vector2 lastRelativePosition;
	Vector2 tmpPosition;
	bool steering;
	
	public GameObject []Objects_for_Acceleration_Mode;
	public GameObject []Objects_for_Button_Mode;
	
	Ray ray;
	RaycastHit hit;
	
	public bool stearingOn=true;
	
	public Renderer leftAccelPrint;
	public Renderer rightAccelPrint;
	

	public float buttonSteerValue = 0.0f;

	static ControlType _controlType = ControlType.ACCEL;
	public static ControlType controlType {
		get{
			// loaded is set before ChangeMode runs, because ChangeMode reads controlType again and
			// would otherwise recurse. The first read therefore needs the singleton Instance to
			// exist.
			if (!loaded)
			{
				_controlType = (ControlType)PlayerPrefs.GetInt ("control_md", (int)ControlType.ACCEL);
				loaded = true;
				Instance.ChangeMode();
			}
			
			return _controlType;
	}
		set
		{
			// Assigning the current mode neither saves it nor calls ChangeMode.
			if (value != _controlType)
			{
				_controlType = value;
				PlayerPrefs.SetInt ("control_md", (int)_controlType);
				Instance.ChangeMode();
			}
		}
	}

	static bool loaded = false;

	/// <summary>
	/// Stays at 1 while forward speed is at least 0.8, then eases toward -1 once the car slows. A
	/// value below 0 means the car has been near standstill for a short while.
	/// </summary>
	public float velocity0_lerped=-1;
	


	public Color gas100;
	public Color gas50;
	public Color gas0;
	/// <summary>
	/// Set to 1 while the gas pedal is touched and eased toward -1 every frame, so a negative value
	/// means the pedal was released a few frames ago.
	/// </summary>
	public float gas_pressed;
	
	public Color AccelPrintColor;
	
	// Use this for initialization
	void Awake () {
		if(parentCamera == null)
		{
			parentCamera = Camera.main;
		}
	}
	

	
	void Start () {
		
		ChangeMode();
	
	}
	void OnEnable(){
		// Calling Start from here re-applies the mode groups every time the component is
		// re-enabled.
		Start ();
	}
	
	public void ChangeMode()
	{
		foreach(GameObject go in Objects_for_Button_Mode)
			go.SetActive(controlType == ControlType.BUTTONS);
		
		foreach(GameObject go in Objects_for_Acceleration_Mode)
			go.SetActive(controlType == ControlType.ACCEL);
	}

	void Reverse()
	{
		
		gasValue = 0.5f;
		CarMain.Instance.reverse = true;
		
	}
	
	void ComputeGasValue(Vector3 point)
	{
		// Measures from hit.point, which is the same point OnTouch passes in.
		float dist = Vector3.Distance(hit.point, gasMin.position);
		
		float dist2 = Vector3.Distance(hit.point, gasMax.position);
		
		float dist3 = Vector3.Distance(gasMin.position, gasMax.position);
		
		// A touch farther from gasMin than the pedal's length counts as beyond gasMax, which gives
		// full gas and also sets handBreakValue. Touches more than the pedal's length from gasMax
		// without passing this test change nothing.
		if(dist > dist3)
		{
			CarMain.Instance.reverse = false;
			
			gasValue = 1.0f;
			handBreakValue = 1;
			gas_pressed=1;
			
			GuiManager.instance.Setup_RDB_Buttons(2);
			
			gasPedal_fingerPrint.OnTouch(gas100, hit.point);
		}else if(dist2 < dist3)
		{
			CarMain.Instance.reverse = false;
			gasValue = Mathf.Clamp(dist/dist3,0.0f,1);
			// An ease curve: a touch 25% along the pedal gives (1-cos(0.785))/2 ≈ 0.15, and a
			// touch at 50% gives about 0.5.
			gasValue = (1.0f-Mathf.Cos(gasValue*3.14f))/2f;
			gas_pressed=1;
			
			GuiManager.instance.Setup_RDB_Buttons(2);
			
			Color c = gas100;
			// At a gas value of 0.75 the colour lies halfway between gas50 and gas100.
			if(gasValue>0.5f){
				c = Color.Lerp(gas50,gas100,(gasValue-0.5f)*2.0f);
			}else{
				c = Color.Lerp(gas0,gas50,(gasValue)*2.0f);
			}
				
			gasPedal_fingerPrint.OnTouch(c, hit.point);
		}
	}
	
	void ComputeStearValue(Vector3 point)
	{
		
		steering = true;
		
		Vector3 center = (arrowMax.position+arrowMin.position)*0.5f;
		
		float side=0;
		// A point nearer arrowMax steers right (+1). A tie goes left.
		if(Vector3.Distance(point,arrowMin.position)>Vector3.Distance(point,arrowMax.position))
		{
			side=1.0f;
		}else
		{
			side=-1;
		}
		
		float distArrowMin = Vector3.Distance(arrowMin.position,center);
		
		float distoToPoint = Vector3.Distance(point,center)*side/distArrowMin;
		
		float stearValue = Mathf.Clamp(distoToPoint, -1.0f, 1.0f)*1.0f;
		
		// The fourth power keeps the centre soft. A point halfway from the centre to arrowMax
		// gives 0.0625, and a point at arrowMax gives 1. This value replaces the current steering
		// instead of adding to it.
		stearValue = side* Mathf.Pow( Mathf.Abs(stearValue) ,4);
		
		buttonSteerValue = stearValue;
	}

	void OnTouch()
	{
			if(hit.transform.tag == "gasPedal")
		{
			ComputeGasValue(hit.point);
			// A gas touch skips every other tag check for that touch.
			return;
		}
		
		if(hit.transform.tag == "rdb")
		{
				
			// Reverse only engages when the car is stopped, slowing, and not on the gas. Otherwise
			// the same button acts as a handbrake.
			if( velocity0_lerped < 0.8f && gas_pressed<0.5f && CurrentCar.carControl.forwardSpeed < 0.8f)
			{
				Reverse();	
			}
			else{
				handBreakValue = 1;
			}
		}
		
		if(hit.transform.tag == "handBreak")
		{
			
			handBreakValue = 1;		
		}
		
		if(controlType==ControlType.BUTTONS)
		{
			if(hit.transform.tag == "turnLeft")
			{	
				steering = true;
				
				// At 3 per second, holding a turn button takes the steering from 0 to full lock in
				// about a third of a second, before the per-frame decay.
				buttonSteerValue -= steeringWheelRotationSpeed*Time.deltaTime;
				
				buttonSteerValue = Mathf.Clamp(buttonSteerValue, -1.0f,1.0f);	
				
			}else if(hit.transform.tag == "turnRight")
			{
				steering = true;
				
				buttonSteerValue += steeringWheelRotationSpeed*Time.deltaTime;
				
				buttonSteerValue = Mathf.Clamp(buttonSteerValue, -1.0f,1.0f);	
				
			}else if(hit.transform.tag == "arrowControls")
			{
				
				ComputeStearValue(hit.point);
			}
		}
		
	}

	void OnNoTouch()
	{
	}
	
	// Update is called once per frame
	void Update () {


		//init values
		float oldValuesDecay = 5.0f;
		// handBreakValue still holds last frame's value here because the reset comes after, so a
		// held handbrake slows the return to centre from 5 to 0.3.
		if (this.handBreakValue > 0.0f)
		{
			oldValuesDecay = 0.3f;
		}

		// Cleared every frame, so gas and handbrake only last while a touch keeps setting them.
		gasValue = 0;
		breakValue = 0;
		handBreakValue = 0;
		// At 60 fps, t is about 0.083, so roughly 8% of the steering is lost each frame.
		buttonSteerValue = Mathf.Lerp(this.buttonSteerValue, 0f, Time.deltaTime * oldValuesDecay);

		if(controlType==ControlType.ACCEL)
		{
			// The rate of 20 lets tilt input outweigh the decay above.
			this.buttonSteerValue = Mathf.Clamp(Mathf.Lerp(
				this.buttonSteerValue,
				AccleSteering.Instance.horizontalinput * 1f,
				Time.deltaTime * 20f), -1f, 1f);
		}

		// When gameplay steering is off, touches are ignored, gas stays 0 and steerValue keeps its
		// last value.
		if(!GameplayManager.Instance.stearing)
		{
			return;
		}


		// The rate of 10 per second takes gas_pressed below 0.5 within a few frames after release.
		gas_pressed = Mathf.Lerp(gas_pressed, -1.0f, 10.0f*Time.deltaTime);

		//check touches
		foreach(Touch t in Input.touches)
		{
			ray = parentCamera.ScreenPointToRay(t.position);
			// Rays reach 50 units and only hit layer mask 4096. Every touch is handled, so gas and
			// steering touches combine.
			if(Physics.Raycast(ray,out hit,50,4096))
			{
				OnTouch();
			}
		}

		
		//adjust stearing for different steeringMax values
		// steerValue is buttonSteerValue times 0.9+0.1*steerMax/70: ×1.0 for a steerMax of 70 and
		// ×0.95 for 35. buttonSteerValue itself stays unscaled, so the factor applies once.
		steerValue = buttonSteerValue *
			(0.9f+0.1f*CurrentCar.carControl.steerMax/70f);


		if(CurrentCar.carControl.forwardSpeed < 0.8f)
		{
			velocity0_lerped = Mathf.Lerp(velocity0_lerped, -1.0f, 11f * Time.deltaTime*0.5f);
		}else
			velocity0_lerped = 1.0f;
		
		//disable rdb buttons
		if(gas_pressed<0.0f)
		{
			// Gas recently pressed keeps button state 2 from ComputeGasValue. After release, state
			// 0 shows when stopped and state 1 otherwise.
			if(velocity0_lerped<0.0f && CurrentCar.carControl.forwardSpeed < 0.1f)
				GuiManager.instance.Setup_RDB_Buttons(0);
			else
				GuiManager.instance.Setup_RDB_Buttons(1);
		}

		if(controlType==ControlType.ACCEL)
		{
			// Each print fades from black to AccelPrintColor with tilt toward its side: negative
			// input lights the left print.
			leftAccelPrint.material.SetColor("_TintColor",Color.Lerp(Color.black,AccelPrintColor,Mathf.Clamp01(-AccleSteering.Instance.horizontalinput)));
			rightAccelPrint.material.SetColor("_TintColor",Color.Lerp(Color.black,AccelPrintColor,Mathf.Clamp01(AccleSteering.Instance.horizontalinput)));
		}
		
	}
	
	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) 
	{
		
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		// The sign of (fwd × targetDir)·up gives +1 or -1 for the two sides of fwd, and 0 when the
		// vectors are parallel.
		float dir = Vector3.Dot(perp, up);
		
		if (dir > 0f) 
		{
			return 1.0f;
		}else if (dir < 0f)
			return -1.0f;
		else
			return 0.0f;
	}

}
