/*
 * On any trigger entry, calls TimeControler.ConsumeExtraTime(true) and deactivates this object's
 * parent.
 */
using UnityEngine;

public class Pumpkin : MonoBehaviour
{
	void OnTriggerEnter(Collider other) {
		TimeControler.ConsumeExtraTime(true);
		transform.gameObject.transform.parent.gameObject.SetActive(false);
	}
}
