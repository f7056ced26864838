/*
 * Makes a flame effect copy its tire's rotation and scale each frame, and sizes, flickers and
 * tints it by the car's smoothed motor input.
 */
using UnityEngine;

public class FireOnTire : MonoBehaviour {
    public GameObject tire;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.localRotation = tire.transform.localRotation;
        // Input 0 gives 0.88 times the tire's scale; input 1 gives 1.1 to 1.2 times.
        transform.localScale = tire.transform.localScale * (1.1f + Random.value * 0.1f * CurrentCar.carControl.motorInputSmooth) * (0.8f + CurrentCar.carControl.motorInputSmooth * 0.2f);
        renderer.material.SetColor("_TintColor", new Color(1, CurrentCar.carControl.motorInputSmooth / 5, 0, 10 * CurrentCar.carControl.motorInputSmooth));
	}
}
