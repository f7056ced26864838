using UnityEngine;

/// <summary>
/// A rim colour. Owned once for every car; the choice is kept per car. RimsColorContainer uses the
/// saved id as an index, so ids run 0, 1, 2 ... in sorted order.
/// </summary>
public class RimMaterial : PlayerItem
{
    public Material material;

    protected override string kind
    {
        get
        {
            return "rimmaterial";
        }
    }

    protected override bool chosenPerCar
    {
        get
        {
            return true;
        }
    }
}
