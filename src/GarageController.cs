/*
 * While the garage is shown, enables GarageRotation and keeps the main hotbar visible only for
 * unlocked cars, following the selector's lock events and a successful purchase; OnDisable undoes
 * each hook.
 */
using UnityEngine;

public class GarageController : MonoBehaviour {

    public SelectVisual SelectCarControler;
    public GameObject MainHotBar;
    void OnLockedCar()
    {
        MainHotBar.gameObject.SetActive(false);
    }

    void OnUnlockedCar()
    {
        MainHotBar.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        SingletonBehaviour<GarageRotation>.Instance.enabled = true;
        OnUnlockedCar();

        SelectCarControler.buyListener.OnSuccess = OnUnlockedCar;
        SelectCarControler.OnLocked += OnLockedCar;
        SelectCarControler.OnUnlocked += OnUnlockedCar;
    }

    void OnDisable()
    {
        // The null checks let disabling run when the rotation singleton or the selector is already
        // gone.
        if (SingletonBehaviour<GarageRotation>.Instance != null)
        {
            SingletonBehaviour<GarageRotation>.Instance.enabled = false;
        }

        if(SelectCarControler != null)
        {
            SelectCarControler.buyListener.OnSuccess = null;
            SelectCarControler.OnLocked -= OnLockedCar;
            SelectCarControler.OnUnlocked -= OnUnlockedCar;
        }
    }
}
