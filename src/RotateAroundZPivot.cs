/*
 * Swings the object about its local Z axis by up to range degrees either side.
 */
using UnityEngine;

public class RotateAroundZPivot : MonoBehaviour {
    public float speed=1f;
    public float range=45f;

	void Start () {
	
	}
	
	void Update () 
    {
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, range * Mathf.Sin(speed * Time.time / 10)));
	}
}
