/*
 * Sways the object along world X, up to 4 units either side of its start, one full cycle every 40
 * seconds.
 */
using UnityEngine;

public class FloatingInAir : MonoBehaviour
{
	private Vector3 startTransform = Vector3.zero;

	private void Start()
	{
		this.startTransform = base.transform.position;
	}

	private void Update()
	{
		base.transform.position = this.startTransform + Vector3.right * 4f * Mathf.Sin(Time.time * 0.05f * 3.14f);
	}
}
