using UnityEngine;

/// <summary>
/// A rim. Owned once for every car; the choice is kept per car, together with its group.
/// </summary>
public class Rim : PlayerItem
{
    /// <summary>
    /// The rim's model, recoloured by RimsColorContainer.
    /// </summary>
    public GameObject rim;

    /// <summary>
    /// Set by RimsContainer.Awake.
    /// </summary>
    [HideInInspector]
    public RimsGroup rimGroup;

    protected override string kind
    {
        get
        {
            return "rim";
        }
    }

    protected override bool chosenPerCar
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// RimsContainer reads the saved value as the index within the chosen group, so that is what
    /// is stored; id_prefs stays unique over all rims for ownership.
    /// </summary>
    protected override int chosenId
    {
        get
        {
            if (this.rimGroup != null)
            {
                int index = this.rimGroup.objects_in_group.IndexOf(this);
                if (index >= 0)
                {
                    return index;
                }
            }
            return this.id_prefs;
        }
    }
}
