using UnityEngine;

/// <summary>
/// Opens the partner site; hidden whenever the mireren flag is off.
/// </summary>
public class GoToMireRen : MenuButton {
    void OnEnable()
    {
        if(!ResourcesData.mireren.value)
        {
            gameObject.SetActive(false);
        }
    }
    public override void OnTouch()
    {
        Application.OpenURL("http://www.partner-site.example");
    }
}
