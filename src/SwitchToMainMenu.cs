/*
 * Switches the main menu to the camera's menu id once, after more than five frames and a quarter
 * second of real time since enabling.
 */
using UnityEngine;

public class SwitchToMainMenu : MonoBehaviour {
    public CameraMenuParametrs cameraOnFinish;

    private float lastTime;
    private bool finished;
    private int frames;
    public bool first_show = true;

    void OnEnable() {
        frames = 0;
        finished = false;
        lastTime = Time.realtimeSinceStartup;
    }

    void Update() {
        frames++;
        // Real time ignores time scale.
        if (!finished && frames > 5 && Time.realtimeSinceStartup - lastTime > 0.25f) {
            MainMenuManager.Instance.ChangeMenu(cameraOnFinish.id);
            finished = true;
        }
    }
}
