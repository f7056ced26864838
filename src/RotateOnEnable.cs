/*
 * On each enable, snaps to a start rotation and eases to an end rotation over half a second.
 */
using UnityEngine;

public class RotateOnEnable : MonoBehaviour 
{
    Quaternion startRotation;
    Quaternion endRotation;
    float time;

    void Start()
    {
        startRotation = Quaternion.Euler(Vector3.right* 90 + Vector3.up * 90 + Vector3.forward * 270);
        endRotation = Quaternion.Euler(Vector3.up * 90 + Vector3.forward * 270);
    
        // The first OnEnable runs before these rotations are set, so it is repeated.
        OnEnable();
    }

    void OnEnable()
    {
        transform.localRotation = startRotation;
        time = 0;
    }
    
    void Update()
    {
        transform.localRotation = Quaternion.Lerp(startRotation,endRotation,time+=Time.deltaTime*2);
    }
}
