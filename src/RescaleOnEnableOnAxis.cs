/*
 * Each enable flattens the Y scale to zero, then Update eases back to the scale saved in Awake,
 * closing about two thirds of the gap per frame at 60 fps.
 */
using UnityEngine;

public class RescaleOnEnableOnAxis : MonoBehaviour {
	
	public Vector3 scale;
	
	void Awake () {
		scale = transform.localScale ;
	}
	void Start () {
	
	}
	
	void OnEnable()
	{
		transform.localScale = scale.x*Vector3.right + scale.z*Vector3.forward;
	}
	
	void Update () {
		transform.localScale = Vector3.Lerp(transform.localScale,scale,40*Time.deltaTime); 
	}
}
