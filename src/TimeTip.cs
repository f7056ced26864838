/*
 * Shows the cursors while Timer's time exceeds 0.85 and hides them otherwise, pulsing this
 * object's scale while shown.
 */
using UnityEngine;

public class TimeTip : MonoBehaviour {
	public GameObject[] cursors;
	public float start_scale = 0.0206090f;
	bool On;
	void OnEnable(){
		On = false;
		foreach (GameObject g in cursors)
		g.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if (Timer.Instance.time > 0.85f) {
		
		if(!On) 
		{ 
			On = true;
		foreach (GameObject g in cursors)
		g.SetActive(true);
		}
		} else {
		if(On) 
		{ 
			On = false;
		foreach (GameObject g in cursors)
		g.SetActive(false);
		}
		}

		// Scale swings 5% around start_scale, about once per second.
		if(On)
	    transform.localScale = start_scale * Vector3.one * (1f + 0.05f * Mathf.Sin(2f*3.14f*Time.time));
		
		

	}
}
