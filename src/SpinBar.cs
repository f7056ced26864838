using UnityEngine;

public class SpinBar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // A spin point of 1 gives an x scale of 30.
        transform.localScale = new Vector3(DriftOutput.currentSpinPoint*30, 1, 1);
	}
}
