using System;
using UnityEngine;

/// <summary>
/// One menu viewpoint (screen) of CameraManager. The camera glides to this transform when the menu
/// changes to id; the flags say how the camera moves and what happens to the car there. Entries
/// sort by id, and CameraManager renumbers them by their sorted position, so ids set in the scene
/// should already run 0, 1, 2 ... with the main menu at 0.
/// </summary>
public class CameraMenuParametrs : MonoBehaviour, IComparable<CameraMenuParametrs>
{
    public int id;

    /// <summary>
    /// Moving to or from this viewpoint leaves the car where it is.
    /// </summary>
    public bool dontTouchCar;

    /// <summary>
    /// The car is put on StartPoint when the camera comes here.
    /// </summary>
    public bool DefaultStartPosition;
    public Transform StartPoint;

    /// <summary>
    /// With DefaultStartPosition: the car stands braking instead of rolling around the menu.
    /// </summary>
    public bool constantBrake;

    /// <summary>
    /// With DefaultStartPosition: the front wheels are held at full lock.
    /// </summary>
    public bool constantStearMax;

    /// <summary>
    /// The camera jumps onto the viewpoint instead of gliding.
    /// </summary>
    public bool super_fast_camera;

    /// <summary>
    /// A sub-menu: changes to or from it glide at a fixed speed and leave the car alone.
    /// </summary>
    public bool podMenu;

    /// <summary>
    /// Glide speed toward this viewpoint.
    /// </summary>
    public float speed = 1f;

    /// <summary>
    /// The continue pages shown on this screen, if it has any (the summary screen).
    /// </summary>
    public ContinueMenuControler continueMenuControler;

    public int CompareTo(CameraMenuParametrs other)
    {
        if (other == null)
        {
            return 1;
        }
        return id.CompareTo(other.id);
    }
}
