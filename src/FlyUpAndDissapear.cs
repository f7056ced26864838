/*
 * Moves the object each frame along up plus a random unit direction fixed in Awake, scaled by 4,
 * and destroys it five seconds after Start.
 */
using UnityEngine;

public class FlyUpAndDissapear : MonoBehaviour {
    Vector3 direction;
    float StartTime;
    void Awake()
    {
        direction = Random.onUnitSphere;
    }
    void Start()
    {
        StartTime = Time.time;
    }
    void Update()
    {
        transform.Translate(4*(Vector3.up + direction) * Time.deltaTime);
        if (StartTime + 5 < Time.time)
        {
            Destroy(gameObject);
        }
    }
}
