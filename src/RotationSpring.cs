/*
 * Pins the body to its starting local position each frame. Torques turn its up and forward axes
 * toward the attractor's, like a rotational spring.
 */
using UnityEngine;

public class RotationSpring : MonoBehaviour
{
    public Transform attractor;
    public Vector3 startPosition;
    void Start()
    {
        startPosition = transform.localPosition;
        // Shifts the centre of mass 1.5 units forward.
        rigidbody.centerOfMass = Vector3.forward * 1.5f;
    }

    void Update()
    {
        transform.localPosition = startPosition;
        rigidbody.AddTorque(-300 * Vector3.Cross(attractor.rotation * Vector3.up, transform.rotation * Vector3.up));
        rigidbody.AddTorque(-300 * Vector3.Cross(attractor.rotation * Vector3.forward, transform.rotation * Vector3.forward));
    }
}
