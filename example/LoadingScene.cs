// The loading scene: a camera and the little car that LoadingLevel drives across the screen while
// it loads "main" in the background (blank placeholders for art).
using UnityEngine;

public static class LoadingScene
{
	public static void Build()
	{
		var root = Kit.Obj("Loading").transform;

		// Standing 10 m back along -z with the default rotation, this camera looks along +z at the
		// car's path; the MainCamera tag makes it the one Unity returns as Camera.main.
		var camera = Kit.Obj("LoadingCamera", root, new Vector3(0f, 1f, -10f)).AddComponent<Camera>();
		camera.tag = "MainCamera";

		var start = Kit.Obj("LoadingStart", root, new Vector3(-4f, 0f, 0f)).transform;
		var end = Kit.Obj("LoadingEnd", root, new Vector3(2f, 0f, 0f)).transform;

		// Start and end are both children of root, so their local positions share one space: the
		// car starts at x -4 and has 6 m to travel to x 2.
		var car = Kit.Obj("LoadingCar", root, start.localPosition).transform;
		var body = Kit.Visual("LoadingCarBody", car, new Vector3(0f, 0.5f, 0f)).transform;
		var frontWheel = Kit.Visual("LoadingFrontWheel", car, new Vector3(0.8f, 0.3f, 0f)).transform;
		// Both wheels sit 0.3 above the car's origin, the same as wheelRadius below, so their
		// lowest point is at y 0.
		var rearWheel = Kit.Visual("LoadingRearWheel", car, new Vector3(-0.8f, 0.3f, 0f)).transform;
		var skid0 = Kit.Visual("LoadingSkid0", car, new Vector3(-1f, 0f, 0.4f)).transform;
		var skid2 = Kit.Visual("LoadingSkid2", car, new Vector3(-1f, 0f, -0.4f)).transform;
		// Each skid mark is flattened into a 0.2 by 1 strip lying on the ground.
		skid0.localScale = new Vector3(0.2f, 0.01f, 1f);
		skid2.localScale = new Vector3(0.2f, 0.01f, 1f);

		var bar = Kit.Visual("LoadingSpinner", root, new Vector3(0f, -2f, 0f));
		bar.AddComponent<LoadingBar>().color = Color.white;

		// The fields are set after AddComponent, so LoadingLevel's Awake runs before they are
		// assigned; they are in place by its Start.
		var loading = Kit.Obj("LoadingLevel", root).AddComponent<LoadingLevel>();
		loading.car = car;
		loading.body = body;
		loading.frontWheel = frontWheel;
		loading.rearWheel = rearWheel;
		loading.skid0 = skid0;
		loading.skid2 = skid2;
		loading.start = start;
		loading.end = end;
		loading.wheelRadius = 0.3f;
		loading.rotation_new = Quaternion.Euler(0f, 0f, 5f);

		Kit.Text("LoadingText", root, new Vector3(0f, 2f, 0f), "LOADING...");
	}
}
