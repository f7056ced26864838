using UnityEngine;

/// <summary>
/// Steering from the device tilt: horizontalinput is the sideways tilt (Input.acceleration.x),
/// reaching full lock, -1 or 1, at about 30 degrees. CameraAutoRotate leans the gameplay camera a
/// little with the tilt.
/// </summary>
public class AccleSteering : SingletonBehaviour<AccleSteering>
{
    /// <summary>
    /// Half of gravity sideways (30 degrees of tilt) gives full steering.
    /// </summary>
    private const float sensitivity = 2f;

    /// <summary>
    /// Side weight of the camera's up vector at full tilt; 10 against 100 up leans it about six
    /// degrees.
    /// </summary>
    private const float cameraLean = 10f;

    public float horizontalinput;

    public static float CameraAutoRotate;

    void Update()
    {
        horizontalinput = Mathf.Clamp(Input.acceleration.x * sensitivity, -1f, 1f);
        // Eased, so the camera leans smoothly rather than shaking with the sensor.
        CameraAutoRotate = Mathf.Lerp(CameraAutoRotate, -horizontalinput * cameraLean, Time.deltaTime * 5f);
    }
}
