/*
 * Has no behavior; Start and Update are empty.
 */
using UnityEngine;

public class RearAxis : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
