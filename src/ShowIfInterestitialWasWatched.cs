/*
 * For non-paying users, shows objToShow once per counted interstitial watch and consumes one count
 * each time.
 */
using UnityEngine;

public class ShowIfInterestitialWasWatched : MonoBehaviour 
{
    public GameObject objToShow;

	// Use this for initialization
	void Awake () 
    {
        // Subscribed in Awake and removed in OnDestroy, so watch reports still reach this while it
        // is disabled.
        ShowAdvertManager.SomeInterestitialWasWatchedAction += OnEnable;
	}

    void OnDestroy()
    {
        ShowAdvertManager.SomeInterestitialWasWatchedAction -= OnEnable;
    }

	void OnEnable ()
	{
        // Does nothing while the parent is inactive, which leaves objToShow as it was.
        if (transform.parent.gameObject.activeSelf)
        {
            if (!GameSettings.IS_PAID_USER && ShowAdvertManager.SomeInterestitialWasWatched>0)
            {
                objToShow.SetActive(true);
                ShowAdvertManager.SomeInterestitialWasWatched--;
            }
            else
                objToShow.SetActive(false);
        }
	}
}
