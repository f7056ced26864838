/*
 * Spins the object about its local Y axis; it is disabled on Awake unless disableOnAwake is
 * cleared, and each enable resets its rotation to identity.
 */
using UnityEngine;

public class RotateAroundPivot : MonoBehaviour
{
	public float offset;

	public float speed = 1f;

	public bool disableOnAwake = true;

	public float range = 45f;

	private void Awake()
	{
		if (this.disableOnAwake)
		{
			base.enabled = false;
		}
	}

	private void OnEnable()
	{
		base.transform.localRotation = Quaternion.identity;
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Angle is offset + speed·Time.time/10 degrees, e.g. speed 1 at 30 s gives offset + 3; it
		// follows total game time, not time since enabling.
		base.transform.localRotation = Quaternion.Euler(new Vector3(0f, this.offset + this.speed * Time.time / 10f, 0f));
	}
}
