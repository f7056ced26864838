/*
 * Shows "MUSIC: on" or "MUSIC: off" from SoundManager.musicOn, refreshing on enable and after each
 * touch flips the flag.
 */
using UnityEngine;

public class MusicOnOff : MenuButton {
	
	void OnEnable()
	{
		SetMode();
	}
	
	void SetMode()
	{
		string text = "MUSIC: ";
		
		if(SoundManager.musicOn)
			text += "on"; 
		
		if(!SoundManager.musicOn)
			text += "off"; 
		
		GetComponent<TextMesh>().text = text;
	}
	public override void OnTouch() {
		SoundManager.musicOn = !SoundManager.musicOn;
		SetMode();
	}
}
