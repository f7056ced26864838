using System;
using UnityEngine;

/// <summary>
/// One tunable value of a car (CarStatEnum), applied to the car's CarControl and saved per car.
/// The default is the CarControl's own value when the stat is first used; Increse and Decrese move
/// it by step between min and max, and Reset restores the default.
/// </summary>
[Serializable]
public class carStat
{
    public CarStatEnum type;

    /// <summary>
    /// With step 0, the stat takes steps of a tenth of its default between half and one and a half
    /// of it, or steps of 0.1 between 0 and 1 when the default is 0.
    /// </summary>
    public float step;

    public float min;

    public float max;

    [NonSerialized]
    internal float defaultValue;

    [NonSerialized]
    private float value;

    [NonSerialized]
    private Car owner;

    public carStat()
    {
    }

    public carStat(CarStatEnum type)
    {
        this.type = type;
    }

    public float absoluteValue
    {
        get
        {
            return this.value;
        }
    }

    /// <summary>
    /// E.g. "car_stat_SteerMax2" for the car with id_prefs 2.
    /// </summary>
    private string key
    {
        get
        {
            return "car_stat_" + this.type.ToString() + this.owner.id_prefs;
        }
    }

    internal bool Inicialized
    {
        get
        {
            return this.owner != null;
        }
    }

    /// <summary>
    /// Reads the default from the car's CarControl, so it must run before any value is applied.
    /// </summary>
    internal void Inicialize(Car car)
    {
        this.owner = car;
        this.defaultValue = this.Read();
        if (this.step == 0f)
        {
            if (this.defaultValue != 0f)
            {
                this.step = Mathf.Abs(this.defaultValue) * 0.1f;
                this.min = this.defaultValue - Mathf.Abs(this.defaultValue) * 0.5f;
                this.max = this.defaultValue + Mathf.Abs(this.defaultValue) * 0.5f;
            }
            else
            {
                this.step = 0.1f;
                this.min = 0f;
                this.max = 1f;
            }
        }
        this.value = Mathf.Clamp(PlayerPrefs.GetFloat(this.key, this.defaultValue), this.min, this.max);
    }

    public void Increse()
    {
        this.Set(this.value + this.step);
    }

    public void Decrese()
    {
        this.Set(this.value - this.step);
    }

    internal void Reset()
    {
        this.Set(this.defaultValue);
    }

    private void Set(float newValue)
    {
        this.value = Mathf.Clamp(newValue, this.min, this.max);
        PlayerPrefs.SetFloat(this.key, this.value);
        this.Apply();
        // The bars that show the stats refresh on OnCarChanged.
        if (CarsContainer.OnCarChanged != null)
        {
            CarsContainer.OnCarChanged();
        }
    }

    private CarControl control
    {
        get
        {
            return this.owner.car.GetComponent<CarControl>();
        }
    }

    private float Read()
    {
        CarControl carControl = this.control;
        if (carControl == null)
        {
            return 0f;
        }
        switch (this.type)
        {
            case CarStatEnum.NegativeComber:
                return carControl.Negatyw;
            case CarStatEnum.SteerMax:
                return carControl.steerMax;
            case CarStatEnum.Brakes:
                return carControl.brakeForceFactor;
            case CarStatEnum.FrontGrip:
                return carControl.frontSidewaysGrip;
            case CarStatEnum.RearGrip:
                return carControl.rearSidewaysGrip;
            case CarStatEnum.EnginePower:
                return carControl.motorForceFactor;
            case CarStatEnum.Motor:
                return carControl.motorMax;
            case CarStatEnum.AxisWidth:
                return carControl.AxisWidth;
        }
        return 0f;
    }

    /// <summary>
    /// Writes the value into the car's CarControl.
    /// </summary>
    internal void Apply()
    {
        CarControl carControl = this.control;
        if (carControl == null)
        {
            return;
        }
        switch (this.type)
        {
            case CarStatEnum.NegativeComber:
                carControl.Negatyw = this.value;
                break;
            case CarStatEnum.SteerMax:
                carControl.steerMax = this.value;
                break;
            case CarStatEnum.Brakes:
                carControl.brakeForceFactor = this.value;
                break;
            case CarStatEnum.FrontGrip:
                carControl.frontSidewaysGrip = this.value;
                break;
            case CarStatEnum.RearGrip:
                carControl.rearSidewaysGrip = this.value;
                break;
            case CarStatEnum.EnginePower:
                carControl.motorForceFactor = this.value;
                break;
            case CarStatEnum.Motor:
                carControl.motorMax = this.value;
                break;
            case CarStatEnum.AxisWidth:
                carControl.AxisWidth = this.value;
                // UpdateAxis moves all four wheels, so it needs every one of them.
                if (carControl.WheelFL != null && carControl.WheelFR != null && carControl.WheelRL != null && carControl.WheelRR != null)
                {
                    carControl.UpdateAxis();
                }
                break;
        }
    }
}
