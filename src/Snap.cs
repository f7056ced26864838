/*
 * Exposes distance as snap1's local Y minus snap0's; for example, 5 and 2 give 3.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Snap : MonoBehaviour 
{
    public Transform snap0;
    public Transform snap1;

    public float distance
    {
        get
        {
            return snap1.transform.localPosition.y - snap0.transform.localPosition.y;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}
}
