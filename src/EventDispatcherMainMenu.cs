using UnityEngine;

/// <summary>
/// Static relay for the menu screens: OnShow and OnHide forward a screen id (a CameraMenuParametrs
/// id, or 666 for "the chosen level changed") to whoever subscribed to Show or Hide. Update carries
/// the EventMainMenuId of a value that changed, so its labels redraw.
/// </summary>
public class EventDispatcherMainMenu : MonoBehaviour
{
    public delegate void EventHandler(int id);

    public static event EventHandler Show;
    public static event EventHandler Hide;
    public static event EventHandler Update;

    protected static EventDispatcherMainMenu instance;

    public static EventDispatcherMainMenu Instance
    {
        get
        {
            // Found lazily in the scene; stays null if no such object exists, so callers must
            // handle null.
            if (instance == null)
            {
                instance = (EventDispatcherMainMenu)FindObjectOfType(typeof(EventDispatcherMainMenu));
            }
            return instance;
        }
    }

    public void OnShow(int id)
    {
        if (Show != null)
            Show(id);
    }

    public void OnHide(int id)
    {
        if (Hide != null)
            Hide(id);
    }

    /// <summary>
    /// After a round: the total score and the time-shift stock the round used.
    /// </summary>
    public static void UpdateScore()
    {
        OnUpdate(EventMainMenuId.SCORE);
        OnUpdate(EventMainMenuId.TIMESHIFT);
    }

    public static void UpdateCash()
    {
        OnUpdate(EventMainMenuId.CASH);
    }

    static void OnUpdate(EventMainMenuId id)
    {
        if (Update != null)
            Update((int)id);
    }
}
