/*
 * Activates another object after more than one real second, then deactivates itself.
 */
using UnityEngine;

public class EnableOtherAfterTime : MonoBehaviour {
    public GameObject object_to_enable;
    float time;
    void OnEnable() {
        // Real time is used so the delay is unaffected by Time.timeScale.
        time = Time.realtimeSinceStartup;
    }
    void Update() {
        if (Time.realtimeSinceStartup - time > 1.0f) {
            object_to_enable.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
