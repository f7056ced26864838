// Replacement for the vehicle-physics package's CarSettings (the package is not on this machine): only the flag CarMain reads.
using UnityEngine;

/// <summary>
/// Per-car settings. While externalInput is true, CarMain leaves the car's inputs to someone else.
/// </summary>
public class CarSettings : MonoBehaviour
{
    public bool externalInput = false;
}
