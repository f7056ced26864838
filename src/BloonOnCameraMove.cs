using UnityEngine;

/// <summary>
/// The blur the main camera gets while it moves: anything that moves the camera sets intensity to
/// 1, and it fades back to 0 over about half a second. It also holds the two vignette overlays:
/// the gameplay one shows during a round, the main-menu one in the menus (GameplayManager switches
/// them). The game starts in the menus.
/// </summary>
public class BloonOnCameraMove : SingletonBehaviour<BloonOnCameraMove>
{
    public static float intensity;

    public GameObject Vinete_Gameplay;
    public GameObject Vinete_MainMenu;

    void Start()
    {
        if (Vinete_Gameplay != null)
        {
            Vinete_Gameplay.SetActive(false);
        }
        if (Vinete_MainMenu != null)
        {
            Vinete_MainMenu.SetActive(true);
        }
    }

    void Update()
    {
        intensity = Mathf.Lerp(intensity, 0f, Time.deltaTime * 6f);
    }
}
