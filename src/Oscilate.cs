/*
 * Swings local position and, if enabled, rotation between two endpoints on a sine wave, according
 * to the position and rotation flags.
 */
using UnityEngine;

public class Oscilate : MonoBehaviour {

	public bool position = true;
	
	public bool rotation = false;
	
	public Vector3 from,to;
	public Vector3 rotationFrom,rotationTo;
	
	public float t = 1;
	void Start () {
		
	}
	
	void Update () {
		// phase runs from 0 to 1 with a period of about 2 / t seconds, for example 2 s when t is
		// 1.
		float phase = 0.5f*(1 + Mathf.Sin(Time.time*3.14f*t));
		
		if(position)
			transform.localPosition = Vector3.Lerp(from,to,phase);
		
		if(rotation)
			transform.localRotation = Quaternion.Slerp(Quaternion.Euler(rotationFrom),Quaternion.Euler(rotationTo),phase);
	}
}
