using Stuff;
using UnityEngine;

/// <summary>
/// Base of objects that belong to one menu screen: they show themselves (and run OnShow) when the
/// main menu raises Show for their screen's id, and hide on Hide for it. The id comes from the
/// CameraMenuParametrs above the object. A superId above 100 is one more id to show on; 666 is
/// raised when the chosen level or mode changes.
/// Subclasses call GetIdFromCamera and subscribe Show and Hide to EventDispatcherMainMenu.
/// </summary>
public class MenuObjectListener : MonoBehaviour
{
    public int id;
    public int superId;

    private CameraMenuParametrs menuCamera;
    private bool selfDispatching;

    /// <summary>
    /// A plain listener (the panel of a screen) subscribes itself; subclasses do it in their own
    /// Awake.
    /// </summary>
    void Awake()
    {
        GetIdFromCamera();
        EventDispatcherMainMenu.Show += Show;
        EventDispatcherMainMenu.Hide += Hide;
    }

    /// <summary>
    /// Every listener, subclasses included, leaves the static events when it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        EventDispatcherMainMenu.Show -= Show;
        EventDispatcherMainMenu.Hide -= Hide;
    }

    /// <summary>
    /// Takes the id of the nearest CameraMenuParametrs among the parents. It is read again on
    /// every event, so a renumbering by CameraManager after this call is followed.
    /// </summary>
    public void GetIdFromCamera()
    {
        menuCamera = HierarchyUtilities.Get_From_Parents<CameraMenuParametrs>(gameObject) as CameraMenuParametrs;
        RefreshId();
    }

    void RefreshId()
    {
        if (menuCamera != null)
        {
            id = menuCamera.id;
        }
    }

    public void Show(int _id)
    {
        // The object that re-raises its own screen's Show ignores it, so it does not run again.
        if (selfDispatching)
        {
            return;
        }
        RefreshId();
        if (_id == id || (superId > 100 && _id == superId))
        {
            gameObject.SetActive(true);
            OnShow();
        }
    }

    public void Hide(int _id)
    {
        RefreshId();
        if (_id == id)
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void OnShow()
    {
    }

    /// <summary>
    /// Raises Show for this object's screen once more, for listeners that woke up (and subscribed)
    /// while the first Show was being delivered, e.g. the texts of a continue page that was just
    /// turned on. This object itself does not react, and a call made while it is already
    /// dispatching does nothing.
    /// </summary>
    public void SelfEventDisp()
    {
        if (selfDispatching)
        {
            return;
        }
        selfDispatching = true;
        try
        {
            EventDispatcherMainMenu.Instance.OnShow(id);
        }
        finally
        {
            selfDispatching = false;
        }
    }
}
