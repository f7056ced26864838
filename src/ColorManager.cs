using UnityEngine;

/// <summary>
/// Holds shared GUI colors; the ambient light is set from it at start when AmbientOn.
/// </summary>
[ExecuteInEditMode]
public class ColorManager : SingletonBehaviour<ColorManager>
{
    public Color tittle;

    public Color activeBorderColor;

    public Color inactiveBorderColor;

    public Color fingerPrint0;

    public Color fingerPrintTutorial_tip;

    public Color fingerPrintTutorial_default;

    public Color Ambient;

    public bool AmbientOn;

    private void Start()
    {
        if (this.AmbientOn)
        {
            RenderSettings.ambientLight = this.Ambient;
        }
    }
}
