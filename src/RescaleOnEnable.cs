/*
 * Each enable pops the object in from zero to the scale it had at its first enable: hidden while
 * time is above 1, then grown along the curves with a hill bump, then set to full scale and
 * stopped.
 */
using UnityEngine;
using Stuff;

public class RescaleOnEnable : MonoBehaviour {
	
	Vector3 scale;
	bool inicialized = false;
	public float time = 1;
	public float speed = 4;
	public float delay = .5f;
	public float hill = 0.5f;
	
	public int current_state = -2;
	
	void OnEnable()
	{
		if(!inicialized)
		{
			scale = transform.localScale;
			inicialized = true;
		}
		
		// time falls by speed per second, so the defaults give 0.125 / 4 ≈ 0.03 s hidden, then 1 /
		// 4 = 0.25 s of growth.
		time = 1 + delay/speed;
		current_state = -2;
		ChangeState(0);
	}
	
	void ChangeState(int state)
	{
		if(state != current_state)
		{
			if(state < 1)
			{
				transform.localScale = Vector3.zero;
			}
			else if(state ==1)
			{
				transform.localScale = Vector3.zero;
			}
		}
		
		current_state = state;
		
		if(current_state ==1)
		{
			transform.localScale = scale*(hill*MathfUtilities.SmoothHill((1-time))+ MathfUtilities.SmoothEnd01((1-time)));
		}
		if(current_state ==2)
		{
			transform.localScale= scale*1;
			current_state = -1;
		}
		
	}
	
	void Update () {
		
		if(current_state == -1)
			return;
		
		if(time > 1)
		{
			time -= Time.deltaTime*speed;
			ChangeState(0);
		}
		else if(time > 0)
		{
			time -= Time.deltaTime*speed;
			ChangeState(1);
		}else
		{
			ChangeState(2);
		}
	}
}
