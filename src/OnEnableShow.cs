/*
 * Activates each non-null ObjectsToShow entry on enable; on disable it deactivates them only when
 * alsoHide is set.
 */
using UnityEngine;
public class OnEnableShow : MonoBehaviour {
    public bool alsoHide = false;
    public GameObject[] ObjectsToShow;
    void OnEnable() {
        foreach (GameObject g in ObjectsToShow)
            if (g != null)
            g.SetActive(true);
	}
    void OnDisable()
    {
        if (alsoHide)
        {
            foreach (GameObject g in ObjectsToShow)
                if (g != null)
                    g.SetActive(false);
        }
    }
}
