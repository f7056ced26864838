using UnityEngine;

/// <summary>
/// Menu switch that also turns the GuiManager object back on.
/// </summary>
public class GoToOptions : ChangeCameraMenu 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public override void OnTouch()
    {
        SingletonBehaviour<MainMenuManager>.Instance.ChangeMenu(id);
        SingletonBehaviour<GuiManager>.Instance.gameObject.SetActive(true);
    }
}
