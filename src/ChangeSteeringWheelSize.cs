/*
 * Button whose touch changes GuiManager's steering wheel size, then shows it as a percentage on
 * this object's TextMesh.
 */
using UnityEngine;

public class ChangeSteeringWheelSize : MenuButton
{
    private TextMesh text;

    private void Awake()
    {
        this.text = base.GetComponent<TextMesh>();
    }

    public override void OnTouch()
    {
        SingletonBehaviour<GuiManager>.Instance.ChangeSteeringWheelSize();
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
        // The size is a fraction scaled by 100: 0.85 shows as "85%".
        this.text.text = string.Format("{0:F0}%", SingletonBehaviour<GuiManager>.Instance.sizeSteeringWheel * 100f);
    }
}
