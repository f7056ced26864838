/*
 * Shows TimeControler.timeShift to four decimals, refreshed when the main menu dispatches event id
 * 112.
 */
using UnityEngine;

public class TimeShiftText : MonoBehaviour {

private TextMesh text;
// Use this for initialization
				void Awake () {
								text = GetComponent<TextMesh>();
				
					EventDispatcherMainMenu.Update += UpdateText;
								// Draws the value once immediately rather than waiting for the
								// first event.
								UpdateText(id);
				}

				void OnDestroy () {
					EventDispatcherMainMenu.Update -= UpdateText;
				}
public bool prefix;

int id  = (int)EventMainMenuId.TIMESHIFT;
void UpdateText(int _id){
	if(_id == id ) {
		string s = string.Empty;
		if(prefix) s = "BULLET TIME: ";
    text.text = s + TimeControler.timeShift.ToString("F4");
	}
}

				// Update is called once per frame
				void Update () {
					
				}
}
