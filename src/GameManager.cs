/*
 * Runs in the editor as well as in play, but Awake turns on the level container and the camera
 * steering object only when the application is playing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GameManager : SingletonBehaviour<GameManager>
{
    public bool devVersion = false;
    public bool deletePreffs = false;
    public bool allSeasonsUnlocked = false;

    public GameObject LevelsAndEnvirosContainer;
    public GameObject CameraStearing;

    public bool Editor_IsAnyVideoAvailable = true;
    void Awake()
    {
        if (Application.isPlaying)
        {
            LevelsAndEnvirosContainer.SetActive(true);
            CameraStearing.SetActive(true);
        }
    }

    void Update()
    {
        
    }
}
