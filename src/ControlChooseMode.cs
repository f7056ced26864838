/*
 * Button that toggles TouchSteering's control type between buttons and tilt, then writes the
 * current choice on its TextMesh.
 */
using UnityEngine;

public class ControlChooseMode : MenuButton
{
    private void OnEnable()
    {
        this.SetMode();
    }

    public override void OnTouch()
    {
        // Any type other than BUTTONS, not only ACCEL, switches to BUTTONS.
        if (TouchSteering.controlType != ControlType.BUTTONS)
        {
            TouchSteering.controlType = ControlType.BUTTONS;
        }
        else
        {
            TouchSteering.controlType = ControlType.ACCEL;
        }
        this.SetMode();
    }

    private void SetMode()
    {
        string label = "CONTROL: ";
        // For a type that is neither, the label is just "CONTROL: ".
        if (TouchSteering.controlType == ControlType.ACCEL)
        {
            label = string.Concat(label, "standard tilt");
        }
        if (TouchSteering.controlType == ControlType.BUTTONS)
        {
            label = string.Concat(label, "buttons");
        }
        base.GetComponent<TextMesh>().text = label;
    }
}
