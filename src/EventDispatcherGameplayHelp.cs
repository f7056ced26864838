/*
 * Relays gameplay help show and hide requests, each carrying an int id, to listeners of the static
 * Show and Hide events. Instance finds the scene object on first use and may return null.
 */
using UnityEngine;

 
public class EventDispatcherGameplayHelp : MonoBehaviour
{
    public delegate void EventHandler(int id);
    public static int previousID = -1;
 
    public static event EventHandler Show;
    public static event EventHandler Hide;
 
    protected static EventDispatcherGameplayHelp instance;
 
    public static EventDispatcherGameplayHelp Instance
    {
 
        get
        {
            if (instance == null)
            {
                instance = ( EventDispatcherGameplayHelp )FindObjectOfType(typeof(EventDispatcherGameplayHelp));
                if (instance == null)
                {
                }
            }
            return instance;
        }
    }
 
    public void OnShow(int id)
    {
        // Raising the event is skipped when no listener is attached.
        if (Show != null)
            Show(id);
    }

    public void OnHide(int id)
    {
     
        if (Hide != null)
            Hide(id);
    }
}
