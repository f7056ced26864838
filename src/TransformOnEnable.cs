/*
 * Slides an object into place each time it is enabled. The goal position is recorded once, each
 * enable shifts the object back by offset, and every frame it eases toward goal. Instances chain
 * through previous: one waits until its predecessor reports finishedAnimation.
 */
using UnityEngine;

public class TransformOnEnable : MonoBehaviour {
	public Vector3 offset;
	public float speed = 10;
	public Vector3 startOffset;
	public Vector3 goal;
	public bool random;
	public bool finishedAnimation;
	public float time;
	public TransformOnEnable previous;
	public bool setuped;
	public bool zeroOnAwake = true;
	
	/// <summary>
	/// The setuped flag keeps the goal from the first call, so later enables do not recapture a
	/// displaced position.
	/// </summary>
	void Setup(){
		if (setuped == false){
			if (zeroOnAwake){
				goal = Vector3.zero;
			}
			else {
				goal = transform.localPosition;
			}
			setuped = true;
		}
	}
	
	void Awake () {
		Setup();
	}
	
	void OnEnable () {
		Setup();
		time = 0;
		finishedAnimation = false;
		if (random){
			// The factor runs from 0.01 to 1, so the shift is never zero. For example,
			// Random.value 0.5 gives a factor of 0.505.
			transform.localPosition -= offset*(Random.value*0.99f+0.01f);
		}
		else {
			transform.localPosition -= offset;
		}
	}
	
	void Update () {
		if (!previous || previous.finishedAnimation){
			// With speed 10 at 60 fps, each frame covers about a sixth of the remaining gap, so
			// goal is only approached, never reached.
			transform.localPosition = Vector3.Lerp(transform.localPosition, goal, speed*Time.deltaTime);
		}
		
		// Finished once the squared distance to goal drops below a fifth of the squared offset;
		// with offset (10,0,0), within about 4.47 units.
		if (Vector3.SqrMagnitude(transform.localPosition - goal) < Vector3.SqrMagnitude(offset)/5){
			finishedAnimation = true;
		}
	}
}
