/*
 * Turns horizontal drags into garage rotation: OnHold stores the x offset from the touch start,
 * and Update passes five times it to GarageRotation.extraSpeed, then eases it toward zero.
 */
using UnityEngine;

public class SwipeCarsRotationInGarage : MenuButton {

public Vector3 LastPositionVector = Vector3.zero;
public Vector3 MoveVector = Vector3.zero;
public override void OnTouch(Vector3 position) {
LastPositionVector = point;
}

float locktime;

public override void OnHold(Vector3 position) {


    Vector3 offset = point - LastPositionVector;
    offset.z = 0;
    offset.y = 0;
    MoveVector = offset;
}

void OnEnable(){

// Input is discarded for about 0.25 s after enabling.
locktime = 0.25f + Time.deltaTime;
Update();

}

void Update () {
    if (0 > locktime) {

	} else {
		
		MoveVector = Vector3.zero;
		point = Vector3.zero;
		locktime -= Time.deltaTime;
	
	}
                                  GarageRotation.extraSpeed = 5 * MoveVector.x;
    MoveVector.x = Mathf.Lerp(MoveVector.x, 0, Time.deltaTime * 5);

}
}
