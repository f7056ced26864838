// Replacement for the vehicle-physics package's CarAntiRollBar (the package is not on this machine): CarControl only holds references to it.
using UnityEngine;

/// <summary>
/// Placeholder for an axle's anti-roll bar. CarControl keeps AntiRollFront/AntiRollRear fields of
/// this type but calls nothing on them, so it has no members; body roll is limited by CarWheel's
/// suspension alone.
/// </summary>
public class CarAntiRollBar : MonoBehaviour
{
}
