/*
 * Menu button that opens the Google Play Games achievements view through
 * GooglePlayServicesController.
 */
using UnityEngine;

public class GoToAchievements : MenuButton
{
    public GameObject Loading;
    void OnEnable()
    {
    }
    public override void OnTouch()
    {
        SingletonBehaviour<GooglePlayServicesController>.Instance.ShowAchievements();
    }
}
