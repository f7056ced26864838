/*
 * Every frame, stretches this object into a line aimed at `Attractor`, starting 3 units out. It
 * resets the transform, looks at the target, scales the z axis to the distance minus 3 (never
 * below 0), then moves 3 units forward. At distance 10, z scale is 7.
 */
using UnityEngine;

public class LineHud : MonoBehaviour {

	public GameObject Attractor;
	// Use this for initialization
	void Start () {
		Stuff.TransformUtilities.ResetTransform(this.gameObject, true);
	}
	
	// Update is called once per frame
	void Update () {
		Stuff.TransformUtilities.ResetTransform(this.gameObject, true);
		float distance = -3 + Vector3.Distance (Attractor.transform.position, this.transform.position);
		if (distance < 0)
			distance = 0;
		this.transform.LookAt (Attractor.transform.position, Vector3.up);
		transform.localScale = 0.2f * Vector3.right + Vector3.up + Vector3.forward * distance;
		this.transform.Translate (3 * Vector3.forward);
	}
}
