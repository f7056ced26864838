/*
 * Decides which rewarded-video offers appear when the panel opens: free cash and slow motion.
 * Awake hooks the gameplay-finished callback, which updates a saved flag. That flag limits the
 * free-cash offer once three watches are used. OnEnable hides both offers and starts a coroutine
 * that waits two frames. The coroutine then sets the cash text and shows offers only if a video is
 * available or checking is off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SalesAndPromoPopUps : MonoBehaviour 
{
    public GameObject FreeBulletTime;
    public GameObject FreeCash;

    public TextMesh cashAmount;
    
    public MoreGamesFunkyButton moreGamesFunkyButton;

    void OnFihishedGameplay()
    {
        // Runs only while the flag is set, counting finished games until it clears.
        if (!PlayerPrefsX.GetBool("videoCashConsumed", false))
            return;
    int index = ++WatchVideo.NumberOfVideoCashCounter;
    // The flag clears when the count hits a multiple of parameter B, or C once the count reaches
    // A. With B = 3, index 6 gives 6 % 3 = 0, so the cash offer returns.
    if (index < ResourcesData.freeCashParmA.value)
        PlayerPrefsX.SetBool("videoCashConsumed", (index % ResourcesData.freeCashParmB.value) != 0);
    else
    PlayerPrefsX.SetBool("videoCashConsumed", (index % ResourcesData.freeCashParmC.value) != 0);
    }

    void Awake()
    {
        // Plain assignment replaces any other handler on that callback.
        GameplayManager.OnFinishedGameplay = OnFihishedGameplay;
    }

    System.Collections.IEnumerator OnEnableCourutine()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        int videoCounter = WatchVideo.NumberOfVideoCashCounter;
        Debug.LogWarning("Number Of Video Cash Counter: " + videoCounter);

        if ((VideoAdsController.IsAnyVideoAvailable) || (!ResourcesData.videoAccessChecking.value))
        {
            // The amount depends on watches so far: 0 picks the first tier, 1 the second, and
            // later watches the third, each times the multiplier.
            if (WatchVideo.NumberOfCashWatched == 0)
                cashAmount.text = (ResourcesData.firstFreeCashAmount.value * ResourcesData.driftTrucksExtraCashX.value).ToString();
            else if (WatchVideo.NumberOfCashWatched == 1)
                cashAmount.text = (ResourcesData.secondFreeCashAmount.value * ResourcesData.driftTrucksExtraCashX.value).ToString();
            else
                cashAmount.text = (ResourcesData.thirdFreeCashAmount.value * ResourcesData.driftTrucksExtraCashX.value).ToString();

            // The first three watches are always offered; after that only while the flag is clear.
            if (WatchVideo.NumberOfCashWatched < 3)
                FreeCash.gameObject.SetActive(true);
            else if (!PlayerPrefsX.GetBool("videoCashConsumed", false))
                FreeCash.gameObject.SetActive(true);
            else
                FreeCash.gameObject.SetActive(false);

            if (TimeControler.normalized_timeShift < 1)
                FreeBulletTime.gameObject.SetActive(true);
            else
                FreeBulletTime.gameObject.SetActive(false);
        }
        else
        {
            FreeBulletTime.gameObject.SetActive(false);
            FreeCash.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Hidden at once so nothing shows during the two-frame wait.
        FreeBulletTime.SetActive(false);
        FreeCash.SetActive(false);
        StartCoroutine("OnEnableCourutine");
    }
}
