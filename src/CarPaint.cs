using UnityEngine;

/// <summary>
/// A paint of one car: the body material and the extra objects shown with it. Chosen and owned per
/// car.
/// </summary>
public class CarPaint : PlayerItem
{
    public Material material;

    public GameObject[] extraObjects = new GameObject[0];

    protected override string kind
    {
        get
        {
            return "carpaint";
        }
    }

    protected override bool chosenPerCar
    {
        get
        {
            return true;
        }
    }

    protected override bool ownedPerCar
    {
        get
        {
            return true;
        }
    }
}
