/*
 * Button that steps the continue menu found through its CameraMenuParametrs parent (next, back or
 * skip), then briefly locks all input items.
 */
using Stuff;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ChangeContinueMenuButton : MenuButton
{
    protected ContinueMenuControler continueMenuControler;

    public ChangeContinueMenuButtonType type;

    public bool awaked;

    private void Awake()
    {
        this.GetContinueMenuControlerFromParents();
        this.awaked = true;
    }

    private void GetContinueMenuControlerFromParents()
    {
        this.continueMenuControler = (HierarchyUtilities.Get_From_Parents<CameraMenuParametrs>(base.gameObject) as CameraMenuParametrs).continueMenuControler;
    }

    public override void OnTouch()
    {
        // A touch can arrive before Awake has run, so the controller lookup is done here on
        // demand.
        if (!this.awaked)
        {
            this.Awake();
        }
        switch (this.type)
        {
            case ChangeContinueMenuButtonType.NEXT:
                {
                    this.continueMenuControler.Next();
                    break;
                }
            case ChangeContinueMenuButtonType.BACK:
                {
                    this.continueMenuControler.Back();
                    break;
                }
            case ChangeContinueMenuButtonType.SKIP:
                {
                    this.continueMenuControler.Skip();
                    break;
                }
        }
        // After any type, including values not handled above, all items are locked for 0.33
        // seconds.
        TalvemexInputManager.LockAllItemForTime(0.33f);
    }
}
