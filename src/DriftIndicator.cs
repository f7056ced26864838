/*
 * Turns a needle to the car's drift angle. It blends a sign's tint from neutralColor toward
 * pointColor by the shared static point, which decays toward zero at a rate of 5 per second.
 */
using UnityEngine;
public class DriftIndicator : MonoBehaviour {
    public static float point = 1;
    public Transform indicator;

    public Renderer pointSign;
    public Color pointColor;
    public Color neutralColor;

    void OnEnable() {
        point = 0;
    }

    void Update() {
        indicator.localRotation = Quaternion.Euler(-Vector3.up * CurrentCar.carControl.drift_x_angle);
        pointSign.material.SetColor("_TintColor", Color.Lerp(neutralColor, pointColor, point));
        point = Mathf.Lerp(point, 0, Time.deltaTime * 5);
    }
}
