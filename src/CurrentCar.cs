/*
 * Static access to the selected car and its components. The public getters look everything up
 * again from CarsContainer.current on each call, so they follow the selection. Refresh fills the
 * private cache fields; it runs once through Inicialize and again from CarsContainer.SetCar.
 */
using UnityEngine;

public class CurrentCar
{
    private static CarControl _carControl;

    private static CarVisuals _carVisual;

    private static CarParametrs _carParametrs;

    private static CarSound _carSound;

    private static GameObject _gameObject;

    private static bool inicialized;

    private static Rigidbody _rigidBody;

    private static Transform _transform;

    private static Car _car;

    public static Car car
    {
        get
        {
            CurrentCar.Inicialize();
            // Reading this makes CarsContainer build its sorted list if it has not yet done so.
            return SingletonBehaviour<CarsContainer>.Instance.current;
        }
    }

    public static CarControl carControl
    {
        get
        {
            CurrentCar.Inicialize();
            // Each component getter runs GetComponent on the current car's object on every call.
            return CurrentCar.gameObject.GetComponent<CarControl>();
        }
    }

    public static CarParametrs carParametrs
    {
        get
        {
            CurrentCar.Inicialize();
            return CurrentCar.gameObject.GetComponent<CarParametrs>();
        }
    }

    public static CarSound carSound
    {
        get
        {
            CurrentCar.Inicialize();
            return CurrentCar.gameObject.GetComponent<CarSound>();
        }
    }

    public static CarVisuals carVisual
    {
        get
        {
            CurrentCar.Inicialize();
            return CurrentCar.gameObject.GetComponent<CarVisuals>();
        }
    }

    public static GameObject gameObject
    {
        get
        {
            CurrentCar.Inicialize();
            // Goes through car.car, whose GameObject is the one CarsContainer.SetCar switches on
            // and off.
            return CurrentCar.car.car.gameObject;
        }
    }

    public static Rigidbody rigidBody
    {
        get
        {
            CurrentCar.Inicialize();
            return CurrentCar.gameObject.rigidbody;
        }
    }

    public static Transform transform
    {
        get
        {
            // No Inicialize call is needed here; the gameObject getter makes it.
            return CurrentCar.gameObject.transform;
        }
    }

    static CurrentCar()
    {
        CurrentCar.inicialized = false;
    }

    public static void Inicialize()
    {
        // Only the first call refreshes; later selection changes rely on an explicit Refresh.
        if (!CurrentCar.inicialized)
        {
            CurrentCar.Refresh();
        }
        CurrentCar.inicialized = true;
    }

    public static void Refresh()
    {
        // Needs a CarsContainer instance; reading current builds its list on demand.
        CurrentCar._car = SingletonBehaviour<CarsContainer>.Instance.current;
        CurrentCar._gameObject = CurrentCar._car.car.gameObject;
        CurrentCar._carControl = CurrentCar._gameObject.GetComponent<CarControl>();
        CurrentCar._carVisual = CurrentCar._gameObject.GetComponent<CarVisuals>();
        CurrentCar._carParametrs = CurrentCar._gameObject.GetComponent<CarParametrs>();
        CurrentCar._carSound = CurrentCar._gameObject.GetComponent<CarSound>();
        CurrentCar._rigidBody = CurrentCar._gameObject.rigidbody;
        CurrentCar._transform = CurrentCar._gameObject.transform;
    }
}
