/*
 * Menu button that forwards each touch to the IDelegateForButton component on a chosen object, and
 * does nothing when no object is set.
 */
using Stuff;
using UnityEngine;

public class DelegateButton : MenuButton
{
    public GameObject ObjectWith_IDelegateForButton;

    private IDelegateForButton _IDelegateForButton;

    public override void OnTouch()
    {
        if (this.ObjectWith_IDelegateForButton == null)
        {
            return;
        }
        // A touch may come before Start, so the component is looked up here on demand.
        if (this._IDelegateForButton == null)
        {
            this.Start();
        }
        this._IDelegateForButton.OnTouch();
    }

    private void Start()
    {
        if (this.ObjectWith_IDelegateForButton == null)
        {
            return;
        }
        this._IDelegateForButton = (IDelegateForButton)this.ObjectWith_IDelegateForButton.GetComponent(typeof(IDelegateForButton));
    }
}
