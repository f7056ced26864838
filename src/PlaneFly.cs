/*
 * Slides the object repeatedly along its starting forward direction, from -range/2 to +range/2
 * around its start, and jumps back whenever the fractional part of Time.time*speed wraps.
 */
using UnityEngine;

public class PlaneFly : MonoBehaviour {
	
	private Vector3 startPosition;
	private Vector3 direction;
	
	public float speed = 1000;
	
	public float range = 10;
	
	void Start () {
		startPosition = transform.localPosition;
		direction = transform.forward;
		// Places the object at once, before the first frame.
		Update ();
	}
	
	void Update () {
	
		float time = Time.time*speed;
		time -= (int)time;
		transform.localPosition = startPosition + direction*(time*range-range/2);
	}
}
