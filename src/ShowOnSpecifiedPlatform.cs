/*
 * Deactivates its GameObject on enable whenever type is anything other than ANDROID.
 */
using UnityEngine;

public class ShowOnSpecifiedPlatform : MonoBehaviour
{
    public enum PlatformType
    {
        ANDROID,
        IOS,
        WIN
    }
    public PlatformType type;
    
	void OnEnable () 
    {
        if (type != PlatformType.ANDROID)
        {
            gameObject.SetActive(false);
        }
	}
}
