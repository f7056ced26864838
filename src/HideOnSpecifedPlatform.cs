/*
 * Deactivates its object on enable when the type is ANDROID; the WIN and IOS choices leave it
 * visible.
 */
using UnityEngine;

public class HideOnSpecifedPlatform : MonoBehaviour 
{
    public PlatformType type;

    void OnEnable()
    {
        if(type == PlatformType.ANDROID)
        {
            gameObject.SetActive(false);
        }
        if (type == PlatformType.WIN)
        {
        }
        if (type == PlatformType.IOS)
        {
        }
    }


    public enum PlatformType { ANDROID, IOS, WIN }
}
