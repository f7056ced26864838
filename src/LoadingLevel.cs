/*
 * Loading screen that loads the "main" scene in the background, holding back activation, while a
 * car slides across. The car's `car_progress` grows by 0.3 per second. Unity stops an async load
 * at 0.9 progress while activation is held, so the scene switches once that is reached and
 * `car_progress` passes 4, about 13.3 seconds in.
 */
using UnityEngine;
using System.Collections;

public class LoadingLevel : MonoBehaviour {

	public Transform frontWheel;
	public Transform rearWheel;
	public Transform car;
	public Transform start;
	public Transform end;
	public Vector3 frontWheelRotation;
	public Vector3 rearWheelRotation;

	public  float wheelRadius = 0;
	public float car_progress = 0;
	public static float progress = 0;

	public float scale0;
	public float scale1;
	public float scale2;
	public Transform skid0;
	public Transform skid2;
	public Transform body;
	Quaternion body_rotation;
	public Quaternion rotation_new;
	public AsyncOperation loadOp;
	void Start () {
		// Restores normal time, since the car and skid animation run on `Time.deltaTime`.
		Time.timeScale=1;
		StartCoroutine("StartSync");
		scale0 = skid0.localScale.z;
		scale2 = skid2.localScale.z;
		body_rotation = body.rotation;
	}
	IEnumerator StartSync()
	{
		loadOp = Application.LoadLevelAsync("main");
		loadOp.allowSceneActivation = false;
		yield return loadOp;
	}
	// Update is called once per frame
	void Update () {
		car_progress += Time.deltaTime * 0.3f;
		car.transform.position = start.position + Vector3.right * end.position.x * car_progress;
		body.rotation = Quaternion.Lerp(body_rotation, rotation_new, Mathf.PerlinNoise(Time.time * 5, 0)/250f);


		// Skid length grows with progress. At `car_progress` 1 it is twice the starting z scale.
		skid0.localScale = Vector3.up * skid0.localScale.y + Vector3.right * skid0.localScale.x + Vector3.forward * scale0 * (1 * car_progress + 1);
		skid2.localScale = Vector3.up * skid2.localScale.y + Vector3.right * skid2.localScale.x + Vector3.forward * scale2 * (1 * car_progress + 1);
		if (loadOp != null)
		{
			// Also copies the load progress into the static `progress` each frame.
			if ((progress = loadOp.progress) >= 0.9f && car_progress > 4)
			{
				loadOp.allowSceneActivation = true;
				Debug.Log("progres LoadOp >= 0");
			}
		}
	}
}
