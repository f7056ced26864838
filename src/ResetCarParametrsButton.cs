/*
 * Touching this menu button calls ResetStats on CurrentCar.car.
 */
using UnityEngine;

public class ResetCarParametrsButton : MenuButton {

	public override void OnTouch ()
	{
		CurrentCar.car.ResetStats();
	}
}
