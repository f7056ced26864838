using UnityEngine;

/// <summary>
/// Shows and hides the in-game HUD; score is hidden in free-ride mode.
/// </summary>
public class GuiManager : SingletonBehaviour<GuiManager>
{
     Vector3 touchSteeringWheelMaxSize;

    public float sizeSteeringWheel;
    public float angleSteeringWheel;

    public GameObject GuiObject;
    public GameObject scoreObject;
    public ControlType controlType;

    public button_mesh_swapper[] RDB_Buttons;

    public void Setup_RDB_Buttons(int id)
    {
        foreach (var b in RDB_Buttons)
        {
            b.Change(id);
        }
    }

    public void TurnOn()
    {
        bool isExtraTimeAvilable = true;
        GuiObject.SetActive(true);
        {            
            // The extra-time button shows only when TimeControler.extra_time is true.
            SingletonBehaviour<TouchSteering>.Instance.extraTimeButton.gameObject.SetActive(TimeControler.extra_time == isExtraTimeAvilable);            
        }

        if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
        {
            scoreObject.SetActive(false);
        }
        else
        {
            scoreObject.SetActive(true);
        }
    }

    public void TurnOff()
    {
        GuiObject.SetActive(false);
    }    

    public void SetWheelControls()
    {
    }

    public void SetButtonControls()
    {
    }

    public void ChangeSteeringWheelSize()
    {
    }

    public void ChangeSteeringWheelAngle()
    {
    }
}
