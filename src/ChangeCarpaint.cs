/*
 * Selects one paint from a sorted list and applies it. SetMaterial puts its material on every
 * paint mesh and enables only the extra objects that paint lists. Load restores the saved paint by
 * matching id_prefs against the id read through the first paint; Next and Previous step in a loop
 * and save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChangeCarpaint : MonoBehaviour, IItemsContainer
{
    public GameObject[] gfxObject_carpaint;

    public GameObject[] gfxExtraObjects;

    public int meshMaterialId;

    public List<CarPaint> carPaints = new List<CarPaint>();

    public int currentId;

    public void Awake()
    {
        this.carPaints.Sort();
    }

    public PlayerItem GetPlayerItem()
    {
        return this.carPaints[this.currentId];
    }

    public void Load()
    {
        int savedId = this.carPaints[0].Load();
        int index = 0;
        foreach (CarPaint carPaint in this.carPaints)
        {
            carPaint.LoadPossesion();
        }
        foreach (CarPaint carPaint in this.carPaints)
        {
            if (carPaint.id_prefs != savedId)
            {
                index++;
            }
            else
            {
                this.currentId = index;
                break;
            }
        }
        // Runs even when no paint matched the saved id, applying whichever paint currentId already
        // points at.
        this.SetMaterial();
    }

    public void Next()
    {
        this.currentId++;
        this.currentId = this.currentId % this.carPaints.Count;
        this.SetMaterial();
        this.Save();
    }

    public void Previous()
    {
        this.currentId--;
        this.currentId = (this.carPaints.Count + this.currentId) % this.carPaints.Count;
        this.SetMaterial();
        this.Save();
    }

    public void Save()
    {
        this.carPaints[this.currentId].Save();
    }

    private void Start()
    {
    }

    private void SetMaterial()
    {
        foreach (GameObject paintObject in this.gfxObject_carpaint)
        {
            paintObject.renderer.material = this.carPaints[this.currentId].material;
        }
        // All extras are switched off first so only the current paint's extras remain on
        // afterwards, each given the paint's material.
        for (int j = 0; j < this.gfxExtraObjects.Length; j++)
        {
            this.gfxExtraObjects[j].SetActive(false);
        }
        foreach (GameObject extraObject in this.carPaints[this.currentId].extraObjects)
        {
            extraObject.SetActive(true);
            extraObject.renderer.material = this.carPaints[this.currentId].material;
        }
    }
}
