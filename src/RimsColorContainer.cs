/*
 * Holds the rim colors, sorted in Awake, and the selected index. Next and Previous step the index
 * with wraparound, apply the chosen material to the current rim and to the first child of each of
 * the four wheel meshes, then save the choice. Load restores the index from the first entry and
 * ownership for every entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class RimsColorContainer : SingletonBehaviour<RimsColorContainer>,IItemsContainer {
	
	public List<RimMaterial> rimsColors= new List<RimMaterial>();
	
	public void Awake()
	{
		rimsColors.Sort();
	}

	int currentId = 0;
	
	public void Next()
	{
		currentId = (currentId += 1) % rimsColors.Count;
		AttachToCurrentCar();
		Save();
	}
	public void Previous()
	{
		// Adds Count before the modulo so that stepping back from 0 wraps; with 3 colors it gives
		// 2. An empty list makes the modulo throw.
		currentId = (rimsColors.Count + (currentId -= 1)) % rimsColors.Count;
		AttachToCurrentCar();
		Save();
	}
	
	public void Save()
	{
		rimsColors[currentId].Save();
	}
	public void Load()
	{
		int id = rimsColors[0].Load();
		currentId = id;
		
		foreach(var v in rimsColors)
		{
			v.LoadPossesion();
		}
	}
	
	public void SetMaterialToObject(GameObject rim)
	{
		rim.renderer.material = rimsColors[currentId].material;
	}
	
	public void SetMaterial(Transform parent)
	{
		if(parent.childCount == 0)
			return;
		
		parent.GetChild(0).gameObject.renderer.material = rimsColors[currentId].material;
	}
	
	public void AttachToCurrentCar()
	{	
		SetMaterialToObject(RimsContainer.Instance.currentRim.rim);

        SetMaterial(CurrentCar.carVisual.MeshFL);
        SetMaterial(CurrentCar.carVisual.MeshFR);
        SetMaterial(CurrentCar.carVisual.MeshRL);
        SetMaterial(CurrentCar.carVisual.MeshRR);
	}
	public PlayerItem GetPlayerItem()
	{
		return rimsColors[currentId];
	}
}
