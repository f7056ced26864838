/*
 * Button whose touch changes GuiManager's steering wheel angle, then shows the new value on this
 * object's TextMesh.
 */
using UnityEngine;

public class ChangeSteeringWheelAngle : MenuButton
{
    private TextMesh text;

    private void Awake()
    {
        this.text = base.GetComponent<TextMesh>();
    }

    public override void OnTouch()
    {
        SingletonBehaviour<GuiManager>.Instance.ChangeSteeringWheelAngle();
        this.UpdateText();
    }

    private void Start()
    {
        this.UpdateText();
    }

    private void Update()
    {
    }

    private void UpdateText()
    {
        // "F0" rounds to a whole number, so 37.6 shows as "38".
        this.text.text = string.Format("{0:F0}", SingletonBehaviour<GuiManager>.Instance.angleSteeringWheel);
    }
}
