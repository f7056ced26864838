/*
 * Cycles a camera through preset transforms on each touch, restarting at the first preset whenever
 * enabled.
 */
using UnityEngine;

public class SwitchRearFrontView : MenuButton {

public Transform[] cameras;
public Transform camera;
public TextMesh textMesh;

private bool front = true;
private static int cm_id = 0;

void OnEnable(){
cm_id = 0;
camera.transform.position = cameras[0].position;
camera.transform.rotation = cameras[0].rotation;
}

public override void OnTouch(){
	BloonOnCameraMove.intensity = 1;
	// Pre-increments, so the first touch moves to the second preset.
	Transform t = cameras[++cm_id % cameras.Length];
	camera.transform.position = t.position;
	camera.transform.rotation = t.rotation;
}

}
