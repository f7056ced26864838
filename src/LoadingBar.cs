/*
 * Tints the material once through "_TintColor", then each frame sends the shader a "_Rotation"
 * matrix that spins about the Z axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {

    public float rotateSpeed = 60;
    public Color color;

    void Start()
    {
        transform.renderer.material.SetColor("_TintColor", color);
    }
    void Update()
    {
        Vector3 axis = Vector3.one * 0.5f;
        Quaternion qRot = Quaternion.Euler(0, 0, Time.time * rotateSpeed);
        Matrix4x4 m4Y = Matrix4x4.TRS(Vector3.zero, qRot, Vector3.one);
        Matrix4x4 m4YI = Matrix4x4.TRS(-axis, Quaternion.identity, Vector3.one);
        Matrix4x4 m4YR = Matrix4x4.TRS(axis, Quaternion.identity, Vector3.one);

        // Shift by -0.5, rotate, shift back: the spin pivots on (0.5, 0.5, 0.5), not on the
        // origin.
        transform.renderer.material.SetMatrix("_Rotation", m4YR * m4Y * m4YI);


    }
}
