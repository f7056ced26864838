/*
 * Turns a HUD arrow toward the attractor, keeping only its yaw, and blinks its color.
 */
using UnityEngine;

public class SpootArrowOnHud : MonoBehaviour
{
    public GameObject attractor;
    public GameObject arrow;

	// Use this for initialization
	void Start ()
	{
        // Replaces any arrow assigned in the inspector with the first child.
        arrow = transform.gameObject.transform.GetChild(0).gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if(attractor)
            transform.LookAt(attractor.transform.position);
        transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
		// True during the first quarter of each second, which gives the brighter color.
		if(((Time.time-((int)(Time.time)))<0.25f))
		{
            arrow.renderer.material.SetColor("_Color", new Color(1, 1.0f / 51.0f, 0.05f, 202.0f / 255.0f));
		}
		else
		{
            arrow.renderer.material.SetColor("_Color", new Color(1.0f / 5.0f, 90.0f / 255.0f, 0.33f, 102.0f / 255.0f));
		}
	}
}
