/*
 * Spins the wheels by how far the first wheel on each side moved since the last frame. The sign
 * shows whether it moved along this object's forward direction.
 */
using UnityEngine;

public class RotateWheels : MonoBehaviour 
{
	public Transform[] LeftWheels, RightWheels;
    public float radius;
	public Vector3 leftS0, leftS1;
	public Vector3 rightS0, rightS1;
	private float leftV, rightV;

    void Update () 
	{
    
        leftS1 = LeftWheels[0].transform.position;
        rightS1 = RightWheels[0].transform.position;

        leftV =   (leftS1 - leftS0).magnitude * Mathf.Sign(Vector3.Dot(leftS1-leftS0, this.gameObject.transform.forward));
        rightV =  (rightS1 - rightS0).magnitude * Mathf.Sign(Vector3.Dot(rightS1 - rightS0, this.gameObject.transform.forward));
        
        foreach (var wheel in LeftWheels)
            wheel.Rotate(0, 0, -leftV * radius);
        foreach (var wheel in RightWheels)
            wheel.Rotate(0, 0, +rightV * radius);
        
        // The current positions become the reference for the next frame.
        leftS0 = leftS1;
        rightS0 = rightS1;

	}
}
