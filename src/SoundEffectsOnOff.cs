/*
 * Menu button that toggles SoundManager.soundOn on touch and writes "SOUND FX: on" or "off" to its
 * TextMesh.
 */
using UnityEngine;

public class SoundEffectsOnOff : MenuButton
{
    private void OnEnable ()
    {
	    SetMode();
	}
	
	private void SetMode()
    {
        string text = "SOUND FX: ";

        if (SoundManager.soundOn)
            text += "on";
        if (!SoundManager.soundOn)
            text += "off";


        GetComponent<TextMesh>().text = text;
	}

    public override void OnTouch()
    {
	    SoundManager.soundOn = !SoundManager.soundOn;
	    SetMode();
	}
}
