/*
 * Singleton for the gameplay HUD and the steering-wheel settings. TurnOn shows the HUD, shows the
 * extra-time button only when TimeControler.extra_time is set, and shows the score only outside
 * free ride; TurnOff hides the HUD. Awake loads wheel size and angle from PlayerPrefs, keeping the
 * inspector values when none are stored, and each change is saved at once.
 */
using UnityEngine;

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

    void Awake()
    {
        sizeSteeringWheel = PlayerPrefs.GetFloat("steering_wheel_size", sizeSteeringWheel);
        angleSteeringWheel = PlayerPrefs.GetFloat("steering_wheel_angle", angleSteeringWheel);
    }

    /// <summary>
    /// Steps the size by 10% up to 130%, then back to 70%, and keeps it.
    /// </summary>
    public void ChangeSteeringWheelSize()
    {
        // Testing above 1.25 rather than 1.3 lets a sum like 1.2999 from repeated 0.1 steps still
        // wrap: 1.0, 1.1, 1.2, 1.3, then 0.7.
        sizeSteeringWheel = sizeSteeringWheel > 1.25f ? 0.7f : sizeSteeringWheel + 0.1f;
        PlayerPrefs.SetFloat("steering_wheel_size", sizeSteeringWheel);
    }

    /// <summary>
    /// Steps the angle by 15 degrees up to 45, then back to 0, and keeps it.
    /// </summary>
    public void ChangeSteeringWheelAngle()
    {
        // A stored value at or above 45, even one off the 15 degree steps, wraps to 0.
        angleSteeringWheel = angleSteeringWheel >= 45f ? 0f : angleSteeringWheel + 15f;
        PlayerPrefs.SetFloat("steering_wheel_angle", angleSteeringWheel);
    }
}
