using UnityEngine;

/// <summary>
/// Each frame pulls the current car toward this object on the ground plane and turns it with torque
/// toward this object's facing.
/// </summary>
public class CarAttractor : MonoBehaviour
{
    public float force = 10f;

    public float forceTorque = 10f;

    private void Update()
    {
        Vector3 vector3 = base.transform.position - CurrentCar.transform.position;
        // Keeps only the horizontal offset, so the pull is on the ground plane.
        vector3 = (vector3.x * Vector3.right) + (vector3.z * Vector3.forward);
        float single = Vector3.Dot(CurrentCar.rigidBody.angularVelocity, Vector3.up);
        Vector3 vector31 = Vector3.Cross(base.transform.right, CurrentCar.transform.right);
        float single1 = Vector3.Dot(vector31, Vector3.up);
        // When the car already spins the same way as the heading error, the torque is flipped to
        // oppose that spin.
        if (Mathf.Sign(single) == Mathf.Sign(single1))
        {
            vector31 = -vector31;
        }
        CurrentCar.rigidBody.AddTorque(this.forceTorque * vector31);
        CurrentCar.rigidBody.AddForce(vector3 * this.force);
    }
}
