/*
 * Supplies spawn points for spoots, either from a serialized list of positions and rotations or
 * from SceneDummy objects. Sort chains the dummies into a loop by nearest neighbour and turns each
 * one toward the next. GetDummy then returns them in loop order, or at random near the previous
 * pick when sort is off. Reset restarts both the loop index and the proximity chain.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Stuff;
[ExecuteInEditMode]
public class DummiesForSpoots : MonoBehaviour {
    [System.NonSerialized]
    public List<SceneDummy> unsortedExtraDummies = new List<SceneDummy>();
    [System.NonSerialized]
    public List<SceneDummy> unsortedListOfDummies;
    [System.NonSerialized]
    public List<SceneDummy> sortedListOfDummies;
    public bool GeneratePositionList;
    public bool useSerializedPositionAndRotationList;
    public bool GenerateEditableTransforms;
    public List<Vector3> positions = new List<Vector3>();
    public List<float> ups = new List<float>();
    public List<Quaternion> rotations = new List<Quaternion>();
    public bool sort = false;
    public SceneDummy previous;
    public SceneDummy first;

    void Update() {
    }

    bool init;
    void Awake() {
        init = true;
        if (useSerializedPositionAndRotationList) {
            for (int i = 0; i < positions.Count; i++) {
                // This replaces each stored height with ups[i]. For example, (3, 7, 5) with ups 2
                // becomes (3, 2, 5). The lists must be at least as long as positions.
                positions[i] += (-positions[i].y + ups[i]) * Vector3.up;
            }
        }

    }

    public int DummiesCount {
        get {
            if (useSerializedPositionAndRotationList) {
                return positions.Count;
            } else {
                return Mathf.Max(unsortedListOfDummies.Count, sortedListOfDummies.Count);
            }
        }
    }
    /// <summary>
    /// Scans for the nearest remaining dummy and removes it from the unsorted list, so repeated
    /// calls consume the list. It needs at least one element.
    /// </summary>
    public SceneDummy GetClosest(SceneDummy dummy) {
        SceneDummy closest = unsortedListOfDummies[0];
        foreach (var element in unsortedListOfDummies) {
            if (Vector3.Distance(dummy.transform.position, element.position) < Vector3.Distance(dummy.transform.position, closest.position)) {
                closest = element;
            }
        }
        unsortedListOfDummies.Remove(closest);
        return closest;
    }
    /// <summary>
    /// Greedy chain: starts at first if it is set, otherwise at the first unsorted dummy, and keeps
    /// appending the nearest remaining one until none are left.
    /// </summary>
    public void Sort() {
        SceneDummy previous = unsortedListOfDummies[0];
        if (first != null) {
            previous = first;
        }
        sortedListOfDummies.Add(previous);
        unsortedListOfDummies.Remove(previous);

        while (unsortedListOfDummies.Count > 0) {
            sortedListOfDummies.Add(GetClosest(previous));
            var current = sortedListOfDummies.Last();
            // The target keeps the dummy's own height, so the turn is only around the vertical
            // axis.
            previous.transform.LookAt(current.position.x * Vector3.right + current.position.z * Vector3.forward + previous.transform.position.y * Vector3.up);
            previous = sortedListOfDummies.Last();
        }
        previous = sortedListOfDummies.Last();
        var firstDummy = sortedListOfDummies.First();
        // Turning the last dummy toward the first closes the loop.
        previous.transform.LookAt(firstDummy.position.x * Vector3.right + firstDummy.position.z * Vector3.forward + previous.transform.position.y * Vector3.up);
    }

    SceneDummy RandomDummy() {
        return unsortedListOfDummies[Random.Range(0, unsortedListOfDummies.Count)];
    }

    public void Reset() {
        previous = null;
        index = 0;
    }


    int index;

    public void SetTransform(Transform transform, float distance = 1) {
        // The index advances before use, so after Reset the first call takes entry 1. With 4
        // positions, calls give 1, 2, 3, 0, 1.
        index = (index += 1) % positions.Count;
        transform.position = positions[index];
        transform.rotation = rotations[index];
    }

    public SceneDummy GetDummy(float distance = 1) {
        SceneDummy dummy;
        if (sort) {
            if (previous == null) {
                previous = sortedListOfDummies[0];
                dummy = previous;
                index = 0;
            } else {
                // After the first call, the index steps through the sorted list and wraps back to
                // 0.
                dummy = sortedListOfDummies[index = (index += 1) % sortedListOfDummies.Count];
            }
        } else {
            while (true) {
                dummy = RandomDummy();
                // Picks again until the dummy lies within distance * 20 of the previous one, the
                // reach growing by 1.22 each try; the first pick after Reset is taken as it is.
                if (previous == null || !(Vector3.Distance(dummy.position, previous.position) > distance * 20)) {
                    break;
                }
                // The reach grows from 20 to about 24.4, 29.8 and 36.3 on successive tries, so the
                // loop ends once it covers some dummy.
                distance *= 1.22f;
            }
            previous = dummy;
        }
        return dummy;
    }
}
