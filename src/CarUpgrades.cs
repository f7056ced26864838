/*
 * Keeps a sorted list of upgrades for one car, shows only the selected one, and steps the
 * selection in a loop, saving each new choice. Load reads the saved id through the first upgrade
 * and selects the upgrade whose id_prefs matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarUpgrades : MonoBehaviour, IItemsContainer
{
    public int meshMaterialId;

    public int currentId;

    public List<CarUpgrade> carUpgrades = new List<CarUpgrade>();

    public void Awake()
    {
        this.carUpgrades.Sort();
    }

    public PlayerItem GetPlayerItem()
    {
        return this.carUpgrades[this.currentId];
    }

    public void Load()
    {
        int savedId = this.carUpgrades[0].Load();
        int index = 0;
        foreach (CarUpgrade carUpgrade in this.carUpgrades)
        {
            carUpgrade.LoadPossesion();
            carUpgrade.Hide();
        }
        foreach (CarUpgrade carUpgrade in this.carUpgrades)
        {
            // If no upgrade matches the saved id, currentId keeps its value and every upgrade
            // stays hidden.
            if (carUpgrade.id_prefs != savedId)
            {
                index++;
            }
            else
            {
                this.currentId = index;
                carUpgrade.Show();
                break;
            }
        }
    }

    public void Next()
    {
        this.carUpgrades[this.currentId].Hide();
        this.currentId++;
        this.currentId = this.currentId % this.carUpgrades.Count;
        this.carUpgrades[this.currentId].Show();
        this.Save();
    }

    public void Previous()
    {
        this.carUpgrades[this.currentId].Hide();
        this.currentId--;
        // Adding Count keeps the index non-negative: with 4 upgrades, stepping back from 0 gives
        // (4 − 1) % 4 = 3.
        this.currentId = (this.carUpgrades.Count + this.currentId) % this.carUpgrades.Count;
        this.carUpgrades[this.currentId].Show();
        this.Save();
    }

    public void Save()
    {
        this.carUpgrades[this.currentId].Save();
    }

    private void Start()
    {
    }
}
