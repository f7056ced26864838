/*
 * Publishes the car's drift each frame as a 0..1 value, where 90 degrees or more maps to 1. It
 * also publishes peak-holding drift and spin levels that decay at 0.8 per second. Spin is read
 * here but not written.
 */
using UnityEngine;

public class DriftOutput : MonoBehaviour {
    public static float drift = 0;
    public static float spin = 0;
    public static float currentDriftPoint;
    public static float currentSpinPoint;

    void Start() {
    }
        
    void Update() {
        // For example, a 45 degree angle either way gives 0.5.
        drift = Mathf.Clamp01(Mathf.Abs(CurrentCar.carControl.drift_x_angle) / 90f);
        // Taking the max first holds the peak, and the lerp after it lets the peak fade.
        currentDriftPoint = Mathf.Max(currentDriftPoint, drift);
        currentDriftPoint = Mathf.Lerp(currentDriftPoint, 0, Time.deltaTime * 0.8f);

        currentSpinPoint = Mathf.Max(currentSpinPoint, spin);
        currentSpinPoint = Mathf.Lerp(currentSpinPoint, 0, Time.deltaTime * 0.8f);
    }

}
