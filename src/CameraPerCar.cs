using UnityEngine;

/// <summary>
/// Per-car placements of a menu viewpoint, indexed by the car's id_prefs; CameraManager copies the
/// local pose of the current car's entry (or entry 0) onto the viewpoint.
/// </summary>
public class CameraPerCar : MonoBehaviour
{
    public Transform[] Cameras;
}
