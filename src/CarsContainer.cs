/*
 * Owns the cars and the current selection. id_current indexes a copy of the list sorted in menu
 * order, built once. SetCar activates only the selected car's object, refreshes CurrentCar and
 * fires OnCarChanged. Load builds the lists, restores the saved car and grants ownership
 * achievements, loads rims, then applies the selection; Start runs it before setting up special
 * offers.
 */
using System;
using System.Collections.Generic;

public class CarsContainer : SingletonBehaviour<CarsContainer>, IItemsContainer
{
    public List<Car> cars = new List<Car>();

    public static bool list_inicialized;

    public int id_current;

    public List<Car> _cars_sorted_in_menu_order;

    public static Action OnCarChanged;

    public static bool Inicialized;

    /// <summary>
    /// Builds the sorted list on first access, so callers may read the current car before Load
    /// runs.
    /// </summary>
    public Car current
    {
        get
        {
            if (!CarsContainer.list_inicialized)
            {
                this.InicializeLists();
            }
            return this._cars_sorted_in_menu_order[this.id_current];
        }
    }

    public PlayerItem GetPlayerItem()
    {
        return this._cars_sorted_in_menu_order[this.id_current];
    }

    public void InicializeLists()
    {
        if (CarsContainer.list_inicialized)
        {
            return;
        }
        this._cars_sorted_in_menu_order = new List<Car>();
        this._cars_sorted_in_menu_order.AddRange(this.cars);
        this._cars_sorted_in_menu_order.Sort();
        foreach (Car car in this._cars_sorted_in_menu_order)
        {
            car.car.id_prefsCopy = car.id_prefs;
        }
        // The flag is static, so the sorted list is built once however often this is called.
        CarsContainer.list_inicialized = true;
    }

    public void LoadCarThatPlayerOwn()
    {
        // The saved car id is read through the first car, and cars are then matched against it by
        // id_prefs.
        int savedId = this.cars[0].Load();
        int index = 0;
        foreach (Car car in this.cars)
        {
            car.LoadPossesion();
            if (!car.possesion)
            {
                continue;
            }
            // Owning a non-default big car grants Truck, any other non-default car grants NewCar,
            // and default cars grant nothing.
            if (car.default_item || !car.isBig)
            {
                if (car.default_item)
                {
                    continue;
                }
                AchievementsManager.NewCar.Achieve(false);
            }
            else
            {
                AchievementsManager.Truck.Achieve(false);
            }
        }
        foreach (Car car in this.cars)
        {
            if (car.id_prefs != savedId)
            {
                index++;
            }
            else
            {
                // id_current takes the car's id_menu but is used elsewhere as an index into the
                // sorted list, so the two agree only when each id_menu equals that car's sorted
                // position. If no car matches, id_current is left unchanged.
                this.id_current = car.id_menu;
                break;
            }
        }
    }

    public void Next()
    {
        this.id_current++;
        this.id_current = this.id_current % this.cars.Count;
        this.SetCar();
        this.Save();
        BloonOnCameraMove.intensity = 1f;
    }

    public void Previous()
    {
        this.id_current--;
        // Wraps backwards: with 5 cars, stepping back from 0 gives (5 − 1) % 5 = 4.
        this.id_current = (this.cars.Count + this.id_current) % this.cars.Count;
        this.SetCar();
        this.Save();
        BloonOnCameraMove.intensity = 1f;
    }

    public void Save()
    {
        this._cars_sorted_in_menu_order[this.id_current].Save();
    }

    public void SetCar()
    {
        foreach (Car car in this._cars_sorted_in_menu_order)
        {
            if (car.id_menu != this.id_current)
            {
                car.car.gameObject.SetActive(false);
            }
            else
            {
                car.car.gameObject.SetActive(true);
            }
        }
        // CurrentCar's cached references are refreshed after the new car is active and before its
        // Setup runs and listeners are told.
        CurrentCar.Refresh();
        CurrentCar.car.Setup();
        if (CarsContainer.OnCarChanged != null)
        {
            CarsContainer.OnCarChanged();
        }
    }

    private void Start()
    {
        this.Load();
        SingletonBehaviour<SpecialOffersManager>.Instance.InitSetupCarsForSale();
        CarsContainer.Inicialized = true;
    }

    public void Load()
    {
        this.InicializeLists();
        this.LoadCarThatPlayerOwn();
        SingletonBehaviour<RimsContainer>.Instance.Load();
        this.SetCar();
    }
}
