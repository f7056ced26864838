/*
 * Widens the field of view on screens narrower than 16:9 and, during play, eases it wider while
 * time runs at 0.3 scale.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixAspectRatio : MonoBehaviour
{
	public bool change_on_time_sift;
	public float fov;
	public Camera camera;
	public float startFov = 50f;

	private void Awake()
	{
		camera = base.GetComponent<Camera>();
		FixFov();
	}

	private void FixFov()
	{
		// Uses the main camera's aspect, where 1.7777778 is 16:9: at 16:9 the factor is 1, so 50
		// stays 50; at 4:3 it is 0.5 + 0.5/0.75 ≈ 1.167, about 58.3.
		float fixedFov = this.startFov * (0.5f + 0.5f / (Camera.main.aspect / 1.7777778f));
		this.camera.fieldOfView = fixedFov;
		this.fov = fixedFov;
	}

	private void Update()
	{
		if (UnityEngine.Application.isPlaying)
		{
			if (this.change_on_time_sift)
			{
				if (Time.timeScale == 0.3f)
				{
					this.camera.fieldOfView = Mathf.Lerp(this.camera.fieldOfView, this.fov * 1.32f, Time.deltaTime);
				}
				else
				{
					this.camera.fieldOfView = Mathf.Lerp(this.camera.fieldOfView, this.fov, Time.deltaTime * 15f);
				}
				// Outside gameplay the eased value is dropped and the base fov is restored at
				// once.
				if (!SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
				{
					this.camera.fieldOfView = this.fov;
				}
			}
		}
	}
}
