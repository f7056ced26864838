using System;
using UnityEngine;

/// <summary>
/// A menu button whose touch and hold run whatever other scripts put in OnTouchAction and
/// OnHoldAction. These are plain delegate fields, so owners may add, remove, or clear them with
/// null.
/// </summary>
public class ButtonWithDelegate : MenuButton
{
    public Action OnTouchAction;

    /// <summary>
    /// Runs on every frame the button is held.
    /// </summary>
    public Action OnHoldAction;

    public override void OnTouch()
    {
        if (OnTouchAction != null)
        {
            OnTouchAction();
        }
    }

    public override void OnHold()
    {
        if (OnHoldAction != null)
        {
            OnHoldAction();
        }
    }
}
