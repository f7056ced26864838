/*
 * An empty MonoBehaviour with only a parameterless constructor.
 */
using UnityEngine;

public class TakeScreenshot : MonoBehaviour {
	public TakeScreenshot() {
	}
}
