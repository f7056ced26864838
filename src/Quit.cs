/*
 * Closes the application when this menu button is touched; Start and Update are empty.
 */
using UnityEngine;

public class Quit : MenuButton {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public override void OnTouch() {
		Application.Quit();
	}
}
