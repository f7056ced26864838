using UnityEngine;

/// <summary>
/// Menu button that opens the Google Play Games leaderboards view through
/// GooglePlayServicesController.
/// </summary>
public class GoToLeaderboards : MenuButton 
{
    public GameObject Loading;
    void OnEnable()
    {
    }
    public override void OnTouch()
    {
        SingletonBehaviour<GooglePlayServicesController>.Instance.ShowLeaderboards();
    }
}
