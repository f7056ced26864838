/*
 * At Start sets one color on this renderer's material: either the chosen color or a gray derived
 * from blackness.
 */
using UnityEngine;

public class ChangeIntensityToMax : MonoBehaviour
{
    public Color color;

    public bool tint;

    public bool colorChange;

    public float blackness;

    public float alpha = 1f;

    private void Start()
    {
        string colorProperty = "_Color";
        if (this.tint)
        {
            colorProperty = "_TintColor";
        }
        if (!this.colorChange)
        {
            // Each channel is 1 − blackness: blackness 0.25 gives (0.75, 0.75, 0.75, alpha).
            base.renderer.material.SetColor(colorProperty, new Color(1f - this.blackness, 1f - this.blackness, 1f - this.blackness, this.alpha));
        }
        else
        {
            base.renderer.material.SetColor(colorProperty, this.color);
        }
    }

    private void Update()
    {
    }
}
