using UnityEngine;

public class EnableEffect : MonoBehaviour {
    public float moveScale;
    public float time;
    public float delay;

    Vector3 positionGoal,
        startPosition;

    void Awake() {
        positionGoal = transform.localPosition;
        // Starts moveScale units along the object's right axis (in the parent's space, as
        // localPosition is) and slides back to where it was placed.
        startPosition = positionGoal + transform.localRotation * Vector3.right *moveScale;
    }

    void OnEnable() {
        transform.localPosition = startPosition;
        // A negative start time acts as the delay; the slide takes 0.5 s once time passes 0.
        time = -delay;
    }

    void Update() {
        transform.localPosition = Vector3.Lerp(startPosition, positionGoal, (time += 2f * Time.deltaTime));
    }
}
