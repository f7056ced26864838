/*
 * Edit-mode singleton that holds a SceneDummy prefab reference; its Update is empty.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GlobalEditor : SingletonBehaviour<GlobalEditor> {
    public SceneDummy dummyPrefab;
    void Update()
    {
    }
}
