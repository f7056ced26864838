/*
 * Shows DriftOutput.currentDriftPoint in one of two ways, chosen each frame by circle: as a bar
 * stretched along x, or by setting a MeshSpoot's time.
 */
using UnityEngine;

public class driftBar : MonoBehaviour {
	public bool circle = true;
	
	MeshSpoot meshSpot;
	
	float time;
	float timeScale = 0.8f;

	void Update () {
		if (!circle) UpdateBar();
		else UpdateCircle();
	}
	
	void UpdateBar () {
		transform.localScale = new Vector3(DriftOutput.currentDriftPoint*30, 1, 1);
	}
	
	void Start () {
		meshSpot = GetComponent<MeshSpoot>();
		meshSpot.selfControl = false;
		meshSpot.tween_as_cube_power_function = false;
		time = 0;
	}
	
	void OnEnable () {
		time = 0;
	}
	
	void UpdateCircle () {
		// With timeScale 0.8, a drift point of 0.5 gives a time of 0.6. During the tutorial, time
		// is pinned to 1.
		time = 1f - DriftOutput.currentDriftPoint*timeScale;
		if (SingletonBehaviour<GameplayManager>.Instance.tutorialOn) {
			time = 1;
		}
		meshSpot.time = time;
	}
}
