/*
 * Update steps current by one toward goal until it matches or the loop's time passes speed, and
 * writes the TextMesh only after a change. Run restarts at 0 with speed set to half of goal by
 * integer division, so goal 7 gives 3.
 */
using UnityEngine;

public class RecountText : MonoBehaviour {

	public int current;
	
	public int goal;
	
	public TextMesh text;
	
	public float time = 0;
	
	public void Run () {
	
		current = 0;
		UpdateText();
		time = 0;
		speed = goal/2;
		
	}
	
	public float speed = 5;
	
	void OnEnable()
	{
		text = GetComponent<TextMesh>();
		
	}
	
	bool pendingUpdate = true;
	
	void UpdateText()
	{
		text.text = ""+current;
	}
	
	void Update () {
		time = 0;
		
		while(current != goal)
		{
			if(time > speed)
			break;
			
			time+= 1/Time.deltaTime;
			
			if(current < goal)
			current++;
			else
			current--;
			
			pendingUpdate = true;
			
		}
		
		
		if(pendingUpdate)
		{
			UpdateText();
			pendingUpdate = false;
		}
	}
}
