/*
 * A menu button that, when touched, asks the main menu manager to go back.
 */
using UnityEngine;

public class BackButton : MenuButton
{
    void Start() 
    {
    }

    void Update() 
    {
    }

    public override void OnTouch()
    {
        MainMenuManager.Instance.Back();
    }
}
