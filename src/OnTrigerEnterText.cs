/*
 * Moves this object one unit up in world space whenever a collider enters its trigger.
 */
using UnityEngine;

public class OnTrigerEnterText : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		transform.position+=Vector3.up;
	}
}
