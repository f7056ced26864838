using UnityEngine;

/// <summary>
/// An upgrade of one car (spoiler, bumper ...), shown on the car while it is the chosen one. Chosen
/// and owned per car.
/// </summary>
public class CarUpgrade : PlayerItem
{
    /// <summary>
    /// The upgrade's object on the car; may be left empty for "no upgrade".
    /// </summary>
    public GameObject upgradeObject;

    protected override string kind
    {
        get
        {
            return "carupgrade";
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

    public void Show()
    {
        if (this.upgradeObject != null)
        {
            this.upgradeObject.SetActive(true);
        }
    }

    public void Hide()
    {
        if (this.upgradeObject != null)
        {
            this.upgradeObject.SetActive(false);
        }
    }
}
