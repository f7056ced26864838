/*
 * Switches steering between a wheel and buttons on each touch. Start takes the index from
 * GuiManager's controlType; SetText then shows the matching label, activates one control object
 * and informs GuiManager.
 */
using UnityEngine;

public class SwapControls : MenuButton {

public Transform buttons;
public Transform wheel;

public string[] controlStrings;

private int id;

				// Use this for initialization
				void Start () {
					Load();
					GetComponent<TextSwap>().Swap(controlStrings[id]);
					SetText();
				}
				
				// Update is called once per frame
				void Update () {
					
				}
	
	private void Load(){
		id = (int)SingletonBehaviour<GuiManager>.Instance.controlType;

	}
	
	private void IterId(){
		// Wraps after the last string; with two strings the index alternates 0, 1, 0.
		id = ++id%controlStrings.Length;
	}
	
	public void SetText(){
		GetComponent<TextSwap>().Swap(controlStrings[id]);
		if (id == 0) {
			wheel.gameObject.SetActive(true);
			buttons.gameObject.SetActive(false);
			SingletonBehaviour<GuiManager>.Instance.SetWheelControls();
		}
		else if(id == 1) {
			wheel.gameObject.SetActive(false);
			buttons.gameObject.SetActive(true);
			SingletonBehaviour<GuiManager>.Instance.SetButtonControls();
		}
	}
	
	public override void OnTouch(){
		IterId();
		SetText();
	}
}
