/*
 * Each frame tints the spot green while time shift is on and red otherwise, and drives its time
 * from TimeControler instead of letting it animate itself.
 */
using UnityEngine;

public class TimeShiftSign : MonoBehaviour {

public MeshSpoot meshSpot;
public MeshSpoot meshSpotInvert;
private float timeScale;

				// Use this for initialization
				void Start () {
					
					meshSpot.selfControl = false;
					meshSpot.tween_as_cube_power_function = false;
				}
				
	void OnEnable() {
	
	
	}
				// Update is called once per frame
				void Update () {

				if (TimeControler.timeShiftOn == true) {

					meshSpot.renderer.material.SetColor("_TintColor", new Color(0.1f, 1.0f, 0.1f, 1.0f));
					
				} else {
					
					meshSpot.renderer.material.SetColor("_TintColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));


				}

				// Inverted, so normalized 0.25 gives time 0.75; the inverted spot stays at 0.
				meshSpot.time = 1 - TimeControler.normalized_timeShift;
				meshSpotInvert.time = 0.0f;
	}
}
