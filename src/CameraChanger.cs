using UnityEngine;

/// <summary>
/// Holds the offset goal the gameplay camera (CamSmoothFollow) adds to its height (x) and yaw (z).
/// Nothing in the game moves it, so it stays at zero.
/// </summary>
public class CameraChanger : MonoBehaviour
{
    public static Vector3 cursor_goal = Vector3.zero;
}
