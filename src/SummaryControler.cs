/*
 * Shows OnTimeAtackObject on enable only while gameplay is in TIME_ATACK mode.
 */
using UnityEngine;

public class SummaryControler : MonoBehaviour 
{
    public GameObject OnTimeAtackObject;

	void OnEnable () 
    {
        OnTimeAtackObject.SetActive(SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.TIME_ATACK);
		
	}
}
