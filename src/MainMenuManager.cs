/*
 * Moves between the menu screens. Every screen is a CameraMenuParametrs viewpoint of CameraManager
 * with an id; changing the menu hides the panels of the current screen, glides the camera to the
 * new viewpoint and shows that screen's panels (EventDispatcherMainMenu Hide/Show). Forward changes
 * remember the screen they left, and Back returns to it, or to the main menu when nothing is
 * remembered. The main menu (viewpoint 0) is the root: reaching it forgets the history. On its
 * first frame the game is brought to the main menu.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuManager : SingletonBehaviour<MainMenuManager>
{
    public CameraMenuParametrs MainMenu;
    public CameraMenuParametrs Garage;
    public CameraMenuParametrs Store;

    private static bool isInLoadingScreen = true;

    /// <summary>
    /// True until the game has been brought to the main menu for the first time, so the back key
    /// does nothing while the game loads.
    /// </summary>
    public static bool IsInLoadingScreen
    {
        get { return isInLoadingScreen; }
    }

    /// <summary>
    /// True while the main menu is the current screen.
    /// </summary>
    public static bool IsInMainMenu
    {
        get
        {
            return instance != null && !isInLoadingScreen && instance.current == instance.MainMenuId;
        }
    }

    /// <summary>
    /// Id of the screen shown now.
    /// </summary>
    private int current;

    /// <summary>
    /// Screens left by forward changes, the latest on top.
    /// </summary>
    private Stack<int> history = new Stack<int>();

    private bool started;

    /// <summary>
    /// CameraManager.SetupForMainMenu shows viewpoint 0, so the main menu is 0 when not assigned.
    /// </summary>
    int MainMenuId
    {
        get { return MainMenu != null ? MainMenu.id : 0; }
    }

    void Awake()
    {
        // InputKeysManager and GameplayManager reach this through the protected field.
        instance = this;
    }

    void Update()
    {
        // Runs after every Start of the scene, so the car and levels are set up before the
        // cameras and labels read them.
        if (!started)
        {
            started = true;
            LoadMainMenu();
        }
    }

    /// <summary>
    /// Glides to the screen with this id and remembers the current one for Back. Changing to the
    /// screen already shown just shows its panels again.
    /// </summary>
    public void ChangeMenu(int id)
    {
        if (id == current)
        {
            EventDispatcherMainMenu.Instance.OnShow(id);
            return;
        }
        if (id == MainMenuId)
        {
            history.Clear();
        }
        else if (!IsSummaryScreen(current))
        {
            // The summary of a round is not returned to.
            history.Push(current);
        }
        MoveTo(id);
    }

    /// <summary>
    /// Returns to the screen the last forward change left, or to the main menu; on the main menu
    /// nothing happens.
    /// </summary>
    public void Back()
    {
        int id = history.Count > 0 ? history.Pop() : MainMenuId;
        if (id == current)
        {
            return;
        }
        MoveTo(id);
    }

    /// <summary>
    /// Brings the game to the main menu from any state: every panel is hidden, the gameplay camera
    /// is turned off, the camera jumps to viewpoint 0 and the main menu's panels and labels show.
    /// </summary>
    public void LoadMainMenu()
    {
        if (MainMenu != null)
        {
            MainMenu.gameObject.SetActive(true);
        }
        history.Clear();
        current = MainMenuId;
        SingletonBehaviour<GameplayManager>.Instance.DisableAll();
        CameraManager.instance.SetupForMainMenu();
        isInLoadingScreen = false;
        EventDispatcherMainMenu.UpdateScore();
        EventDispatcherMainMenu.UpdateCash();
    }

    /// <summary>
    /// After a round: the camera jumps to the summary screen, which shows its panels. The history
    /// is forgotten, so back from there leads to the main menu.
    /// </summary>
    public void LoadSummaryScreen()
    {
        history.Clear();
        current = CameraManager.instance.summaryScreen.id;
        CameraManager.instance.SetupForSummaryScreen();
    }

    /// <summary>
    /// Hides the current screen and jumps to the tutorial screen; Back returns to the screen left.
    /// After "don't show again" (PlayerPrefs "tutorial" 0) the round starts straight away instead.
    /// </summary>
    public void ChangeToTutorial()
    {
        if (PlayerPrefs.GetInt("tutorial", 1) == 0)
        {
            GameplayManager.Instance.TurnOnGameplay();
            return;
        }
        int id = CameraManager.instance.tutorial.id;
        if (id != current)
        {
            EventDispatcherMainMenu.Instance.OnHide(current);
            history.Push(current);
            current = id;
        }
        CameraManager.instance.ChangeToTutorialCamera();
    }

    /// <summary>
    /// Turns the main menu's objects off while a notification covers it; ChangeCameraMenu turns
    /// them back on when it hides the notification.
    /// </summary>
    public void CloseMainMenu()
    {
        if (MainMenu != null)
        {
            MainMenu.gameObject.SetActive(false);
        }
    }

    void MoveTo(int id)
    {
        EventDispatcherMainMenu.Instance.OnHide(current);
        current = id;
        // Passed as a back move so CameraManager does not queue it; the history is kept here.
        CameraManager.instance.ChangeCamera(id, true);
        EventDispatcherMainMenu.Instance.OnShow(id);
    }

    bool IsSummaryScreen(int id)
    {
        CameraMenuParametrs summary = CameraManager.instance.summaryScreen;
        return summary != null && summary.id == id;
    }
}
