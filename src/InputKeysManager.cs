using UnityEngine;

/// <summary>
/// Maps the Escape key (Android back) to pause, a back button or the main menu.
/// </summary>
public class InputKeysManager : SingletonBehaviour<InputKeysManager>
{
    public static MenuButton backButton;
    float lockTime = 0;
    // Update is called once per frame
    void Update()
    {
        // Real time: under pause (time scale 0.0004) a scaled lock would hold back for minutes.
        lockTime -= Time.unscaledDeltaTime;
        if (lockTime < 0 && Input.GetKeyDown(KeyCode.Escape))
        {

            // Ignored during loading screens so navigation never interrupts a load.
            if (MainMenuManager.IsInLoadingScreen)
                return;
            
            // A held press counts once (GetKeyDown); the 0.25 s lock spaces the presses.
            lockTime = 0.25f;
            if (SingletonBehaviour<GameplayManager>.instance.gameplayOn)
            {
                SingletonBehaviour<GameplayManager>.instance.PauseSwitch();
            }
            else if (SingletonBehaviour<ExtraNotification>.Instance.hide)
            {

                if (backButton == null)
                {
                    // Off the main menu, back goes to it; on the main menu it calls
                    // ExtraNotification.Pause.
                    if(!MainMenuManager.IsInMainMenu)
                    SingletonBehaviour<MainMenuManager>.instance.LoadMainMenu();
                    else
                    {
                        SingletonBehaviour<ExtraNotification>.Instance.Pause();
                    }
                }
                else
                {
                    backButton.OnTouch();
                }
            }
        }
    }
}
