/*
 * Menu button that steps the CarsContainer selection forward or back, depending on next.
 */
using UnityEngine;

public class SelectCar : MenuButton
{
    public bool next = true;

    public override void OnTouch()
    {
        if (next)
            SingletonBehaviour<CarsContainer>.Instance.Next();
        else
            SingletonBehaviour<CarsContainer>.Instance.Previous();
    }
}
