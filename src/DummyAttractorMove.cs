/*
 * Circles the object with a radius of 30 around its starting local position, once about every 33
 * seconds, while it keeps facing the world point where it started.
 */
using UnityEngine;

public class DummyAttractorMove : MonoBehaviour {

    Vector3 startPosition;
    Vector3 lookAt;

    void Start() {
        startPosition = transform.localPosition;
        lookAt = transform.position;
    }

    void Update() {
        transform.localPosition = startPosition + new Vector3(Mathf.Sin(Time.time * 3.14f * 0.06f), 0, Mathf.Cos(Time.time * 3.14f * 0.06f)) * 30;
        transform.LookAt(lookAt);
    }
}
