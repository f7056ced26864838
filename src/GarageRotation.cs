/*
 * Spins the garage turntable about the vertical axis. Awake disables it, so it turns only while
 * enabled, and enabling or disabling resets its rotation. The speed state is static: extraSpeed,
 * capped at ±2 and decaying, pushes relativeSpeed, which is then pulled back toward ±1 with its
 * sign kept.
 */
using UnityEngine;

public class GarageRotation : SingletonBehaviour<GarageRotation>
{
    public float offset = 0;
    public float speed = 1;
    public static float relativeSpeed = 1;
    public static float extraSpeed = 0;
    public float range = 45;
    void Awake()
    {
        enabled = false;
        transform.localRotation = Quaternion.identity;
    }


    void OnEnable()
    {
        SingletonBehaviour<GarageRotation>.Instance.transform.localRotation = Quaternion.identity;
        // Enabling applies half the extra speed, then halves the gap to ±1: relativeSpeed 1 with
        // extraSpeed 2 becomes 2, then 1.5.
        relativeSpeed = Mathf.Lerp(relativeSpeed, relativeSpeed + extraSpeed, 0.5f);
        relativeSpeed = Mathf.Lerp(relativeSpeed, Mathf.Sign(relativeSpeed) * 1, 0.5f);
    }

    void OnDisable()
    {
        if (SingletonBehaviour<GarageRotation>.Instance != null)
        {
            SingletonBehaviour<GarageRotation>.Instance.transform.localRotation = Quaternion.identity;
        }
    }

    void Update()
    {
        extraSpeed = Mathf.Lerp(extraSpeed, 0, 0.15f * Time.deltaTime);
        extraSpeed = Mathf.Clamp(extraSpeed, -2, 2);
        relativeSpeed = Mathf.Lerp(relativeSpeed, relativeSpeed + extraSpeed, 10 * Time.deltaTime);
        relativeSpeed = Mathf.Lerp(relativeSpeed, Mathf.Sign(relativeSpeed) * 1, Time.deltaTime);
        offset += relativeSpeed * speed * Time.deltaTime / 10.0f;
        transform.rotation = Quaternion.Euler(new Vector3(0, offset, 0));
    }
}
