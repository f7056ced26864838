/*
 * Tracks round progress as a fraction from 0 to 1, feeds it to the sibling MeshSpoot each frame,
 * tints the renderer, and ends gameplay once progress passes 1.
 */
using UnityEngine;

public class Timer : SingletonBehaviour<Timer> 
{
	private MeshSpoot meshSpot;
	public float time;
	private bool finished;
	public float timeShiftInGameplayUsed;
	public bool frozenTime;

    public static bool haveToReset = true;
	
	void Start()
	{
		meshSpot=GetComponent<MeshSpoot>();
		meshSpot.selfControl=false;
		meshSpot.tween_as_cube_power_function=false;
		time=0;
	}

	public float time_for_gameplay=30;

	
	void OnEnable(){
        if (!haveToReset) {
            return;
        }
        haveToReset = false;
		time=0;
		timeShiftInGameplayUsed=0;
		finished=false;
	}

	/// <summary>
	/// Fraction of the round per second; at 30 seconds each second adds 1/30.
	/// </summary>
	private float time_deltaScalar
	{
		get
		{
			return 1f/time_for_gameplay;
		}
	}
	
	void Update()
	{
		// The time-shift bonus freezes progress for at most a quarter round, 7.5 seconds at 30.
		if(TimeControler.timeShiftOn && timeShiftInGameplayUsed<0.25f)
		{
			timeShiftInGameplayUsed+=Time.deltaTime*time_deltaScalar;
			frozenTime=true;
		}
		else
		{
			time+=Time.deltaTime*time_deltaScalar;
			frozenTime=false;
		}	

		if(!frozenTime)
		{
			renderer.material.SetColor("_TintColor",new Color(0,87/255f,0.33f,92/255f));

			// Dividing by the scalar gives elapsed seconds, so this flashes during the first
			// quarter of each second, red after half the round.
			if(time/time_deltaScalar-(int)(time/time_deltaScalar)<0.25f)
				if(time>0.5f)
					renderer.material.SetColor("_TintColor",new Color(255/255f,5/255f,0.05f,202/255f));
				else
					renderer.material.SetColor("_TintColor",new Color(51/255f,90/255f,0.33f,102/255f));
		}
		else
			renderer.material.SetColor("_TintColor",new Color(255/255f,5/255f,0.05f,202/255f));
		
		if(GameplayManager.Instance.tutorialOn || GameplayManager.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
			time=0;
		
		meshSpot.time=time;
		
		if(!finished && time>1)
		{
			GameplayManager.Instance.TimeOutGameplay();
			finished=true;
		}
	}
}
