/*
 * Hides the other object on enable; each touch flips its active state.
 */
using UnityEngine;

public class ToogleOtherObject : MenuButton {

public GameObject other;

void OnEnable(){
	other.SetActive(false);
}

public override void OnTouch(){

other.SetActive(!other.activeSelf);

}
}
