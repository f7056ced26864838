using System;
using UnityEngine;

/// <summary>
/// Base of every item the player can own and choose (cars, paints, upgrades, rims, rim colours).
/// Items of one kind sort by id_prefs. Only one item of a kind is the chosen one; for the car's own
/// items the choice is kept per car, under a key that ends with the current car's id.
/// </summary>
public class PlayerItem : MonoBehaviour, ISaveLoad, IBuyable, IComparable
{
    public int id_prefs;

    /// <summary>
    /// Price in cash (Score.cash).
    /// </summary>
    public int price;

    /// <summary>
    /// Owned; filled from PlayerPrefs by LoadPossesion.
    /// </summary>
    public bool possesion;

    /// <summary>
    /// Default items are owned without being bought.
    /// </summary>
    public bool default_item;

    /// <summary>
    /// Set by SpecialOffersManager; ShowOffer clears it once end_promotion_time has passed.
    /// </summary>
    [HideInInspector]
    public bool is_on_sale;

    [HideInInspector]
    public DateTime end_promotion_time;

    /// <summary>
    /// Name of the kind in the PlayerPrefs keys.
    /// </summary>
    protected virtual string kind
    {
        get
        {
            return "item";
        }
    }

    /// <summary>
    /// True where the chosen item of this kind is kept per car.
    /// </summary>
    protected virtual bool chosenPerCar
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// True where ownership is kept per car, for items that belong to one car.
    /// </summary>
    protected virtual bool ownedPerCar
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// The value Save stores and Load returns for this item; the containers look it up among
    /// their items.
    /// </summary>
    protected virtual int chosenId
    {
        get
        {
            return this.id_prefs;
        }
    }

    /// <summary>
    /// E.g. "car_carpaint2" for the paint chosen on the car with id_prefs 2, or "chosen_car".
    /// </summary>
    private string chosenKey
    {
        get
        {
            if (this.chosenPerCar)
            {
                return "car_" + this.kind + CurrentCar.carParametrs.id_prefsCopy;
            }
            return "chosen_" + this.kind;
        }
    }

    /// <summary>
    /// E.g. "possesion_car3", or "possesion_carpaint1_car2" for paint 1 of the car with id_prefs 2.
    /// </summary>
    private string possesionKey
    {
        get
        {
            string key = "possesion_" + this.kind + this.id_prefs;
            if (this.ownedPerCar)
            {
                key = key + "_car" + CurrentCar.carParametrs.id_prefsCopy;
            }
            return key;
        }
    }

    /// <summary>
    /// Returns the saved chosen id of this kind; with nothing saved yet, this item's own id, so
    /// the item Load is called on is the default choice.
    /// </summary>
    public virtual int Load()
    {
        return PlayerPrefs.GetInt(this.chosenKey, this.chosenId);
    }

    /// <summary>
    /// Stores this item as the chosen one of its kind. Items not owned can be browsed but are not
    /// stored, so loading again falls back to the last owned choice.
    /// </summary>
    public virtual void Save()
    {
        if (!this.possesion)
        {
            return;
        }
        PlayerPrefs.SetInt(this.chosenKey, this.chosenId);
    }

    public void LoadPossesion()
    {
        this.possesion = this.default_item || PlayerPrefsX.GetBool(this.possesionKey, false);
    }

    /// <summary>
    /// Pays the price from Score.cash and makes the item owned. Refused, changing nothing, when the
    /// item is already owned or the cash does not cover the price.
    /// </summary>
    public bool Buy()
    {
        if (this.possesion)
        {
            return false;
        }
        if (Score.cash < this.price)
        {
            return false;
        }
        Score.cash -= this.price;
        this.SetOwn(true);
        return true;
    }

    public void SetOwn(bool ownerShip)
    {
        this.possesion = ownerShip;
        PlayerPrefsX.SetBool(this.possesionKey, ownerShip);
    }

    /// <summary>
    /// Orders by id_prefs; a plain List.Sort() relies on it.
    /// </summary>
    public virtual int CompareTo(object obj)
    {
        PlayerItem other = obj as PlayerItem;
        if (other == null)
        {
            return 1;
        }
        return this.id_prefs.CompareTo(other.id_prefs);
    }
}
