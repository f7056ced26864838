/*
 * Singleton that takes a driving session through start, pause and end. StartGameplayTutorial opens
 * the tutorial for season 0 or calls TurnOnGameplay, which resets the timer, the car's motion and
 * the pause state. EndGameplay calls TurnOffGameplay, updates the play counters, raises
 * OnFinishedGameplay and shows an end screen. Pausing sets Time.timeScale to 0.0004 and keeps the
 * prior scale in lastTime for TurnOffPause to restore. DisableAll hides every public GameObject
 * field, so the order in which screens are hidden and shown matters.
 */
using UnityEngine;
using System.Reflection;

public class GameplayManager : SingletonBehaviour<GameplayManager>
{
    //Input
    public bool gameplayOn = false;
    public bool stearing = true;

    public bool tutorialOn = false;

    public GameObject TutorialTextInGameplay;
    public static bool TutorialEnded = true;

    /// <summary>
    /// Raised in EndGameplay after TurnOffGameplay and the play counters are updated.
    /// </summary>
    public static System.Action OnFinishedGameplay;

    public GameplayMode type;


    public enum GameplayMode
    {
        TIME_ATACK,
        FREE_RIDE
    }

    /// <summary>
    /// Reflects over the runtime type's public instance fields and deactivates each non-null field
    /// typed GameObject: the tutorial text, the pause menu and the end screens. A new public
    /// GameObject field gets hidden here too.
    /// </summary>
    public void DisableAll()
    {
        FieldInfo[] gameObjList = this.GetType().GetFields(
                                         BindingFlags.Public |
                                          BindingFlags.Instance);
        foreach (FieldInfo gObj in gameObjList)
        {
            GameObject temp;
            if (gObj.FieldType == typeof(GameObject))
            {
                temp = (GameObject)gObj.GetValue(this);
                if (temp != null)
                {
                    temp.SetActive(false);
                }
            }
        }
    }

    public void TurnOnGameplay()
    {
        Timer.haveToReset = true;

        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_Gameplay.SetActive(true);
        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_MainMenu.SetActive(false);

        SingletonBehaviour<GameplayManager>.Instance.gameplayOn = true;

        CameraManager.instance.GameplayTurnOn();
        // TurnOffPause restores the saved scale, and the scale is then forced to 1 so a session
        // starts at normal speed.
        TurnOffPause();
        Time.timeScale = 1;
        SingletonBehaviour<LevelsManager>.Instance.StartGameplay();
        TurnOffTutorial();
        TurnOnStearing();
        // Zeroes steering and the rigidbody's velocities so the car carries no motion from before
        // the session.
        CurrentCar.carControl.steerInput = 0;
        CurrentCar.rigidBody.velocity = Vector3.zero;
        CurrentCar.rigidBody.angularVelocity = Vector3.zero;
        SingletonBehaviour<EasterManager>.Instance.SetupForLevel();

        TutorialTextInGameplay.SetActive(true);
    }

    //Tutorial
    public ContinueMenuControler summaryContinueMenu;

    public void TurnOffTutorial()
    {
        tutorialOn = false;
    }

    public void TurnOnTutorial()
    {
        tutorialOn = true;
        SingletonBehaviour<MainMenuManager>.instance.ChangeToTutorial();
    }

    public void DontShowTutorialAgainAndRun()
    {
        PlayerPrefs.SetInt("tutorial",0);
        TurnOnGameplay();
    }

    //Stearing
    public void TurnOnStearing()
    {
        stearing = true;
    }
    public void TurnOffStearing()
    {
        stearing = false;
    }

    //Pause
    bool pause = false;

    public GameObject PauseMenu;

    /// <summary>
    /// Pause can't be switched on while the tutorial runs, but it can always be switched off.
    /// </summary>
    public void PauseSwitch()
    {
        if (!pause)
        {
            if (!tutorialOn)
            {
                TurnOnPause();
            }
        }
        else
        {
            TurnOffPause();
        }
    }

    float lastTime = 1;
    public void TurnOnPause()
    {
        // Outside gameplay, a pause request only clears any pause.
        if (!gameplayOn)
        {
            TurnOffPause();
            return;
        }

        // Saving is skipped when already paused, so a second pause keeps the real prior scale: at
        // scale 0.5, pausing twice leaves lastTime at 0.5.
        if (Time.timeScale != 0.0004f)
        {
            lastTime = Time.timeScale;
        }
        Time.timeScale = 0.0004f;

        pause = true;
        TurnOffStearing();
        PauseMenu.SetActive(true);
        SingletonBehaviour<GuiManager>.Instance.TurnOff();
    }

    public void TurnOffPause(bool turnOnGui = true)
    {
        // If lastTime holds the pause scale, 1 is used instead so unpausing never leaves time
        // nearly frozen; turnOnGui false keeps the HUD off on end-of-game paths.
        if (lastTime != 0.0004f)
        {
            Time.timeScale = lastTime;
        }
        else
        {
            Time.timeScale = 1;
        }
        
        pause = false;
        TurnOnStearing();
        PauseMenu.SetActive(false);
        if (turnOnGui)
        {
            SingletonBehaviour<GuiManager>.Instance.TurnOn();
        }
    }


    public void StartGameplayTutorial()
    {
        if (LevelsManager.CurrentSeason.id == 0)
        {
            TurnOnTutorial();
        }

        Time.timeScale = 1;
        SingletonBehaviour<CarMain>.Instance.Gas();
        SingletonBehaviour<GameplayManager>.Instance.gameplayOn = true;
        GameplayScore.Reset();
        summaryContinueMenu.CloseAll();
        CarMain.inMenuCarMove = false;
        CarMain.constantBrake = false;

        if (LevelsManager.CurrentSeason.id != 0)
        {
            TurnOnGameplay();
        }
    }


    /// <summary>
    /// Two schedules count gameplays since startup. The summary ad shows once plays reach its start
    /// and then every interval: start 3 and interval 2 give plays 3, 5 and 7. The main-menu ad uses
    /// its own start and interval plus resync. When it falls on a play that already showed a
    /// summary ad, resync is raised, moving later hits one play earlier; otherwise the menu ad is
    /// flagged for later.
    /// </summary>
    public void EndGameplayInterestitialStuff()
    {
        bool didShow = false;
        if (GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP >= ResourcesData.summaryInterestitialStart.value)
        {
            if ((GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP - (int)ResourcesData.summaryInterestitialStart.value) % (int)(ResourcesData.summaryInterestitialInverval.value) == 0)
            {
                ShowAdvertManager.ShowInterestitial(false);
                didShow = true;
            }
        }

        if (GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP >= ResourcesData.onStartInterestitialStart.value)
        {
            if ((ShowAdvertManager.resync + GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP - (int)ResourcesData.onStartInterestitialStart.value) % (int)(ResourcesData.onStartInterestitialInverval.value) == 0)
            {
                if (didShow)
                {
                    ShowAdvertManager.resync++;
                }
                else
                {
                    ShowAdvertManager.showInterestitalInMainMenuNotConsumed = true;
                }
            }
        }
    }
    //Endgame

    public GameObject EndGame;
    public GameObject EndGameIfTutorial;
    public GameObject Gui;
    public GameObject GameplayGui;
    public GameObject Tutorial;

    public void EndGameplay()
    {
        TurnOffPause(false);
        SingletonBehaviour<GuiManager>.Instance.TurnOff();
        TurnOffStearing();

        TurnOffGameplay();

        GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS++;
        GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP++;

        Debug.Log(GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP);
        if (OnFinishedGameplay != null)
        {
            OnFinishedGameplay();
        }
        // The end screens are shown after TurnOffGameplay, whose DisableAll would hide them again.
        if (LevelsManager.CurrentLevel.type == LevelType.Tutorial)
        {
            EndGameIfTutorial.SetActive(true);
        }
        else
        {
            EndGame.SetActive(true);
        }
    }

    public void LoadSummaryScreen()
    {
        DisableAll();
        SingletonBehaviour<MainMenuManager>.instance.LoadSummaryScreen();
    }

    /// <summary>
    /// The score is saved and the menu score refreshed before LevelsManager stops the level.
    /// </summary>
    public void TurnOffGameplay()
    {
        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_Gameplay.SetActive(false);
        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_MainMenu.SetActive(true);
        SingletonBehaviour<EasterManager>.Instance.SetupForMenu();

        SingletonBehaviour<LeaderBoards>.Instance.SaveNewScore();

        EventDispatcherMainMenu.UpdateScore();
        SingletonBehaviour<LevelsManager>.Instance.StopGameplay();
        DisableAll();
        TurnOffPause(false);
        Time.timeScale = 1;
        SingletonBehaviour<CarMain>.Instance.Gas();
        SingletonBehaviour<GameplayManager>.instance.gameplayOn = false;
        TurnOffStearing();

        TutorialTextInGameplay.SetActive(false);
    }

    public void TimeOutGameplay()
    {
        EndGameplay();
    }
}
