/*
 * Each touch flips whether the back lights are on in the main menu.
 */
using UnityEngine;

public class SwitchLightsInMenu : MenuButton {

public override void OnTouch(){
	BackLights.on_in_mainmenu = !BackLights.on_in_mainmenu;

}

}
