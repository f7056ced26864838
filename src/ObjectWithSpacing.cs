/*
 * Holds up and down spacing values; its edit-mode Update is empty.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObjectWithSpacing : MonoBehaviour {
	
	public float up = 0;
	public float down = 0;
	
	void Update () {
	
	}
}
