/*
 * Toggles time shift on touch or the T key, only while GameplayManager's stearing flag is set.
 */
using UnityEngine;

public class TimeShiftButton : MenuButton {

public GameObject info;

				// Use this for initialization
				void Start () {
					
				}
				
	void OnEnable() {
	
	info.SetActive(false);
	
	}
public override void OnTouch() {
    				if (SingletonBehaviour<GameplayManager>.Instance.stearing) {

						TimeControler.TimeShiftOnOff();

						// The info object shows only when time shift turns on in a tutorial
						// season; otherwise it is hidden.
						if (TimeControler.timeShiftOn) {

							if (LevelsManager.CurrentSeason.tutorial) {
								
								info.SetActive(true);

							} else {
								
								info.SetActive(false);

							}

						} else {
							
							info.SetActive(false);

						}
					}
}
void Update() {

		if(Input.GetKeyUp(KeyCode.T)) OnTouch();

	}

}
