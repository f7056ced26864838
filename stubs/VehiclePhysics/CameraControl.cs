// Replacement for the vehicle-physics package's CameraControl (the package is not on this machine): the camera behaviour CameraManager switches on and off; it has no members of its own.
using UnityEngine;

/// <summary>
/// Marker behaviour on the main camera; CameraManager toggles its enabled flag. The following itself
/// is done by the game's CamSmoothFollow.
/// </summary>
public class CameraControl : MonoBehaviour
{
}
