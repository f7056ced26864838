/*
 * A static flag keeps only the first instance across scene loads; later copies are destroyed
 * immediately.
 */
using UnityEngine;

public class KeepContainerAlive : MonoBehaviour
{
	static bool objectCreated = false;

	void Awake ()
	{
		if (!objectCreated) {
			objectCreated = true;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
		}
	}
}
