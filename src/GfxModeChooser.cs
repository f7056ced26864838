/*
 * Menu button that cycles the graphics mode 0 to 3 (auto, low, high, ultra) on each touch, shows
 * it as the label, and saves and applies it; OnEnable does the same for the current mode.
 */
using UnityEngine;

public class GfxModeChooser : MenuButton {
    void OnEnable()
    {
        SetMode();
    }

    void SetMode()
    {
        string n = "GFX: ";
        if(PerformaceCheck.id == 0)
        {
            n += "auto";
        }
        if (PerformaceCheck.id == 1)
        {
            n += "low";
        }
        if (PerformaceCheck.id == 2)
        {
            n += "high";
        }
        if (PerformaceCheck.id == 3)
        {
            n += "ultra";
        }
        GetComponent<TextMesh>().text = n;
        PerformaceCheck.Save();
        SingletonBehaviour<PerformaceCheck>.Instance.ChangeMode();
    }

    public override void OnTouch()
    {
        PerformaceCheck.id = (PerformaceCheck.id + 1) % 4;
        // A negative id stays negative after %, so -3 gives -2; it is reset to auto.
        if (PerformaceCheck.id < 0)
        {
            PerformaceCheck.id = 0;
        }
        SetMode();
    }	
}
