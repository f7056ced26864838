using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A car as an item. Cars sort in menu order by id_menu; Setup makes this car the driven one with
/// its saved stats and customisation.
/// </summary>
public class Car : PlayerItem
{
    public CarParametrs car;

    /// <summary>
    /// Trucks: the follow camera sits higher and further back.
    /// </summary>
    public bool isBig;

    /// <summary>
    /// Position in the menu order; must equal the index in the sorted list.
    /// </summary>
    public int id_menu;

    /// <summary>
    /// Horsepower at the default engine power.
    /// </summary>
    public float horsePower = 300f;

    /// <summary>
    /// Tuning of the stats; stats left out get the built-in steps.
    /// </summary>
    public List<carStat> stats = new List<carStat>();

    /// <summary>
    /// Follows the engine power stat: 10% more engine power shows 10% more hp. Rounded to
    /// hundredths, as the stat's float steps leave 239.99998 for 240.
    /// </summary>
    public float hp
    {
        get
        {
            carStat enginePower = this.CarStat(CarStatEnum.EnginePower);
            if (enginePower.defaultValue == 0f)
            {
                return this.horsePower;
            }
            return (float)Math.Round(this.horsePower * enginePower.absoluteValue / enginePower.defaultValue, 2);
        }
    }

    protected override string kind
    {
        get
        {
            return "car";
        }
    }

    public carStat CarStat(CarStatEnum type)
    {
        carStat stat = null;
        foreach (carStat s in this.stats)
        {
            if (s.type == type)
            {
                stat = s;
                break;
            }
        }
        if (stat == null)
        {
            stat = new carStat(type);
            this.stats.Add(stat);
        }
        if (!stat.Inicialized)
        {
            stat.Inicialize(this);
        }
        return stat;
    }

    /// <summary>
    /// Runs on every car change, after CurrentCar points at this car: applies the saved stats,
    /// paint, upgrades and rims, then lets CarMain drive this car.
    /// </summary>
    public void Setup()
    {
        foreach (CarStatEnum type in Enum.GetValues(typeof(CarStatEnum)))
        {
            this.CarStat(type).Apply();
        }
        ChangeCarpaint changeCarpaint = this.car.GetComponent<ChangeCarpaint>();
        if (changeCarpaint != null && changeCarpaint.carPaints.Count > 0)
        {
            changeCarpaint.Load();
        }
        CarUpgrades carUpgrades = this.car.GetComponent<CarUpgrades>();
        if (carUpgrades != null && carUpgrades.carUpgrades.Count > 0)
        {
            carUpgrades.Load();
        }
        // Rims are chosen per car, so they are loaded again for the new car.
        SingletonBehaviour<RimsContainer>.Instance.Load();
        SingletonBehaviour<CarMain>.Instance.SelectCar();
    }

    /// <summary>
    /// Restores every stat to the car's default.
    /// </summary>
    public void ResetStats()
    {
        foreach (CarStatEnum type in Enum.GetValues(typeof(CarStatEnum)))
        {
            this.CarStat(type).Reset();
        }
    }

    /// <summary>
    /// Orders by id_menu, the menu order.
    /// </summary>
    public override int CompareTo(object obj)
    {
        Car other = obj as Car;
        if (other == null)
        {
            return base.CompareTo(obj);
        }
        return this.id_menu.CompareTo(other.id_menu);
    }
}
