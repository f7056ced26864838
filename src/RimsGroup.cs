using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A group of rims; groups sort by id_prefs. The chosen group is kept per car, and RimsContainer
/// uses the saved id as an index, so ids run 0, 1, 2 ... in sorted order.
/// </summary>
public class RimsGroup : MonoBehaviour, ISaveLoad, IComparable
{
    public int id_prefs;

    public List<Rim> objects_in_group = new List<Rim>();

    /// <summary>
    /// E.g. "car_rimsgroup2" for the car with id_prefs 2.
    /// </summary>
    private string key
    {
        get
        {
            return "car_rimsgroup" + CurrentCar.carParametrs.id_prefsCopy;
        }
    }

    public void Sort()
    {
        this.objects_in_group.Sort();
    }

    /// <summary>
    /// Returns the saved chosen group id; with nothing saved yet, this group's own id.
    /// </summary>
    public int Load()
    {
        return PlayerPrefs.GetInt(this.key, this.id_prefs);
    }

    public void Save()
    {
        PlayerPrefs.SetInt(this.key, this.id_prefs);
    }

    public int CompareTo(object obj)
    {
        RimsGroup other = obj as RimsGroup;
        if (other == null)
        {
            return 1;
        }
        return this.id_prefs.CompareTo(other.id_prefs);
    }
}
