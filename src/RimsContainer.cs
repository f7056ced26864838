/*
 * Keeps the selectable rims sorted into groups and tracks the chosen group, the rim within it and
 * a wheel-size index. These choices are saved in PlayerPrefs under keys that include the current
 * car's id. Awake must run before Load: it sorts everything and links each rim to its group. Load
 * restores the indices, ownership and size. Next and Previous step through rims, crossing into
 * neighbouring groups; they save the choice and reapply it. Reapplying reloads and attaches rim
 * colours first, then handles the car's four wheel transforms.
 */
using Stuff;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RimsContainer : SingletonBehaviour<RimsContainer>, IItemsContainer
{
    public List<Rim> rims = new List<Rim>();
    public List<RimsGroup> groupe_of_rims = new List<RimsGroup>();
    int id_in_group;
    int id_group;
    public int wheelId;
    public List<Mesh> WheelMesh;
    public List<float> RimsDimeter;
    public List<int> ids_groups;
    /// <summary>
    /// The modulo wraps a stale index into range, so 5 with 4 groups reads group 1.
    /// </summary>
    public RimsGroup currentRimsGroup { get { 
        id_group = id_group % groupe_of_rims.Count;
        return groupe_of_rims[id_group]; } }
    
    public Rim currentRim  { get { 
        id_in_group = id_in_group % currentRimsGroup.objects_in_group.Count;
        return currentRimsGroup.objects_in_group[id_in_group]; } }
    
    public void Awake()
    {
        rims.Sort();
        groupe_of_rims.Sort();
        foreach (RimsGroup group in groupe_of_rims)
        {
            group.Sort();
            foreach (Rim rim in group.objects_in_group)
            {
                rim.rimGroup = group;
            }
        }
    }
    
    void Next_Group()
    {
        if (ids_groups == null || ids_groups.Count == 0)
        {
            id_group = (++id_group) % groupe_of_rims.Count;
        }
        else
        {
            while (!ids_groups.Contains((id_group = (++id_group) % groupe_of_rims.Count))) ;
        }
        id_in_group = 0;
    }
    
    void Previos_Group()
    {
        if (ids_groups == null || ids_groups.Count == 0)
        {
            // Count is added first because C# % keeps a negative sign. With 4 groups, index 0
            // becomes (4 - 1) % 4 = 3.
            id_group = (groupe_of_rims.Count + (--id_group)) % groupe_of_rims.Count;
        }
        else
        {
            while (!ids_groups.Contains((id_group =
                (groupe_of_rims.Count + (--id_group)) % groupe_of_rims.Count))) ;
        }
        // Stepping backward into a group lands on its last rim.
        id_in_group = currentRimsGroup.objects_in_group.Count - 1;
    }
    
    public void Next()
    {
        id_in_group++;
        if (id_in_group >= currentRimsGroup.objects_in_group.Count)
        {
            Next_Group();
        }
        Save();
        AttachToCurrentCar();
    }
    
    public void Previous()
    {
        id_in_group--;
        if (id_in_group < 0)
        {
            Previos_Group();
        }
        Save();
        AttachToCurrentCar();
    }
    public void NextSize()
    {
        wheelId = (wheelId + 1) % WheelMesh.Count;
        AttachToCurrentCar();
        SaveWheelSize();
    }
    public void PreviousSize()
    {
        // Adding Count lets size 0 wrap to the last mesh instead of going negative.
        wheelId = (wheelId - 1 + WheelMesh.Count) % WheelMesh.Count;
        AttachToCurrentCar();
        SaveWheelSize();
    }

    void SaveWheelSize()
    {
        PlayerPrefs.SetInt("car_wheelsize" + CurrentCar.carParametrs.id_prefsCopy, wheelId);
    }
    public static bool AllRims
    {
        get { return PlayerPrefsX.GetBool("have_all_rims", false); }
        set {PlayerPrefsX.SetBool("have_all_rims", value);}
    }
    
    /// <summary>
    /// Unowned rims can be browsed but are not saved unless every rim is unlocked.
    /// </summary>
    public void Save()
    {
        if (currentRim.possesion || AllRims)
        {
            currentRimsGroup.Save();
            currentRim.Save();
        }
    }
    
    public void Load()
    {
        var allrims = AllRims;
        // Both indices come from the first element's Load, before the loop refreshes ownership.
        id_group = groupe_of_rims[0].Load();
        id_in_group = currentRimsGroup.objects_in_group[0].Load();
        foreach (RimsGroup group in groupe_of_rims)
        {
            foreach (Rim rim in group.objects_in_group)
            {
                rim.LoadPossesion();
                if (allrims)
                {
                    rim.possesion = true;
                }
            }
        }
        wheelId = PlayerPrefs.GetInt("car_wheelsize" + CurrentCar.carParametrs.id_prefsCopy, CurrentCar.carParametrs.default_wheel_size);
        // Keeps a saved or default size inside the mesh list.
        wheelId = wheelId % WheelMesh.Count;
        AttachToCurrentCar();
    }

    /// <summary>
    /// The wheel's first child is its rim: a copy of the chosen rim, with the chosen size's mesh,
    /// takes its place.
    /// </summary>
    public void InstantiateRimAndResetTransform(Transform parent)
    {
        if (parent.childCount > 0)
            DestroyImmediate(parent.GetChild(0).gameObject);
        GameObject rim = Instantiate(currentRim.rim) as GameObject;
        rim.GetComponent<MeshFilter>().mesh = WheelMesh[wheelId];
        rim.SetParentAndResetTransform(parent.gameObject);
    }

    public void AttachToCurrentCar()
    {
         SingletonBehaviour<RimsColorContainer>.Instance.Load();
         SingletonBehaviour<RimsColorContainer>.Instance.AttachToCurrentCar();
         InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshFL);
         InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshFR);
         InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshRL);
         InstantiateRimAndResetTransform(CurrentCar.carVisual.MeshRR);
    }
    
    public PlayerItem GetPlayerItem()
    {
        if (AllRims)
        {
            currentRim.possesion = true;
        }
        return currentRim;
    }
}
