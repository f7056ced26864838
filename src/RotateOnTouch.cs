/*
 * Turns the model about its Y axis and zooms it with four hold buttons. Each press sets a force
 * that decays quickly, and a smoothed copy follows it. As a result, spinning and scaling ease in
 * and out.
 */
using UnityEngine;

public class RotateOnTouch : MonoBehaviour 
{
    public ButtonWithDelegate btn_left;
    public ButtonWithDelegate btn_rigth;
    public ButtonWithDelegate btn_zoom_in;
    public ButtonWithDelegate btn_zoom_out;
    float rotation_force;
    float zoom_force;
    float smooth_force;
    float smooth_zoom_force;
    /// <summary>
    /// Kept between 0.8 and 1.2 and applied uniformly.
    /// </summary>
    float scale = 1;

    void Start()
    {
        btn_left.OnTouchAction += OnTouchLeft;
        btn_left.OnHoldAction += OnTouchLeft;
        btn_rigth.OnTouchAction += OnTouchRight;
        btn_rigth.OnHoldAction += OnTouchRight;
        btn_zoom_in.OnHoldAction += OnTouchZoomIn;
        btn_zoom_out.OnHoldAction += OnTouchZoomOut;
    }


    void OnTouchZoomIn()
    {
        zoom_force = -0.01f;
    }
    void OnTouchZoomOut()
    {
        zoom_force = 0.01f;
    }
    void OnTouchLeft()
    {
        rotation_force = 2f;
    }

    void OnTouchRight()
    {
        rotation_force = -2f;
    }

    void Update()
    {
        smooth_force = Mathf.Lerp(smooth_force, rotation_force, Time.deltaTime * 4);
        // Fast decay at rate 20 against smoothing at rate 4. Holding a button keeps resetting the
        // force, and releasing it lets the spin glide to a stop.
        rotation_force = Mathf.Lerp(rotation_force, 0f, Time.deltaTime * 20);
        smooth_zoom_force = Mathf.Lerp(smooth_zoom_force, zoom_force, Time.deltaTime * 4);
        zoom_force = Mathf.Lerp(zoom_force, 0f, Time.deltaTime * 5);

        scale += smooth_zoom_force;
        scale = Mathf.Clamp(scale, 0.8f, 1.2f);
        transform.localScale = Vector3.one * scale;

        // Adds smooth_force degrees per frame, so the spin speed depends on frame rate.
        transform.localRotation = Quaternion.Euler(transform.localEulerAngles + Vector3.up * smooth_force);
    }
}
