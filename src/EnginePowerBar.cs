/*
 * Sizes a bar by the current car's engine power and refreshes it whenever the car changes while it
 * is enabled.
 */
using UnityEngine;

public class EnginePowerBar : MonoBehaviour {

    void OnDisable() {
        CarsContainer.OnCarChanged -= Setup;
    }

    void Setup() {
        // The depth is power times 50, so a power of 0.4 gives 20. The height scale is 0.
        transform.localScale = new Vector3(12.7208f, 0f, CurrentCar.car.CarStat(CarStatEnum.EnginePower).absoluteValue * 50f);
    }

    void OnEnable() {
        CarsContainer.OnCarChanged += Setup;
        Setup();
    }
}
