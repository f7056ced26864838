/*
 * Holds inspector-set marker data (up, special, normal, size) and exposes the transform's world
 * position and rotation read-only.
 */
using UnityEngine;

public class SceneDummy : MonoBehaviour
{
	public float up;

	public bool special;

	public Vector3 normal = Vector3.up;

	public float size = 1f;

	public Vector3 position
	{
		get
		{
			return base.transform.position;
		}
	}

	public Quaternion rotation
	{
		get
		{
			return base.transform.rotation;
		}
	}
}
