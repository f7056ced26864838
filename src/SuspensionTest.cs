/*
 * On touch, pushes the current car upward to test its suspension.
 */
using UnityEngine;

public class SuspensionTest : MenuButton {
				// Use this for initialization
				void Start () {
					
				}
				
				// Update is called once per frame
				void Update () {
					
				}
	
	public override void OnTouch() {

		// Skipped while the car's local height is 0.1 or more, so touches in mid-air add no force.
		if (CurrentCar.transform.localPosition.y < 0.1f) {
			CurrentCar.transform.rigidbody.AddForce(CurrentCar.transform.transform.up * 170000);

		}

	}
}
