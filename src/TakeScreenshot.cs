/*
 * An empty MonoBehaviour.
 */
using UnityEngine;

public class TakeScreenshot : MonoBehaviour {
}
