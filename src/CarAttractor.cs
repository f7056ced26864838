/*
 * Each frame pushes the current car toward this object on the horizontal plane, with a force
 * growing with distance, and twists it with a torque built from both right axes.
 */
using UnityEngine;

public class CarAttractor : MonoBehaviour
{
    public float force = 10f;

    public float forceTorque = 10f;

    private void Update()
    {
        Vector3 offset = base.transform.position - CurrentCar.transform.position;
        // Keeps only the horizontal offset, so the pull is on the ground plane.
        offset = (offset.x * Vector3.right) + (offset.z * Vector3.forward);
        float yawRate = Vector3.Dot(CurrentCar.rigidBody.angularVelocity, Vector3.up);
        Vector3 torque = Vector3.Cross(base.transform.right, CurrentCar.transform.right);
        float headingError = Vector3.Dot(torque, Vector3.up);
        // Flips the torque when yaw rate and heading error share a sign; Mathf.Sign counts zero as
        // positive.
        if (Mathf.Sign(yawRate) == Mathf.Sign(headingError))
        {
            torque = -torque;
        }
        CurrentCar.rigidBody.AddTorque(this.forceTorque * torque);
        CurrentCar.rigidBody.AddForce(offset * this.force);
    }
}
