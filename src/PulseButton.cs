/*
 * Keeps the material's starting RGB, and each frame pulses alpha from 0 to 1 and scale from 0.9 to
 * 1.2 on a sine of about two seconds; offset shifts the scale wave.
 */
using UnityEngine;

public class PulseButton : MonoBehaviour {
	
	public float offset;
	
	public float r,g,b;
	
	void Awake()
	{
		Color c = this.renderer.material.GetColor("_Color");
		r = c.r;g = c.g;b = c.b;
	}
	
	void Update () {
		float alpha = 0.5f*(Mathf.Sin(3.14f*Time.time)+1);
		
		float scale = 0.5f*(Mathf.Sin(offset+3.14f*Time.time)+1);
		
		this.renderer.material.SetColor("_Color",new Color(r,g,b,alpha));
		
		transform.localScale = (scale*0.3f + 0.9f)*Vector3.one;
	}
}
