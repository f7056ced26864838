/*
 * Text showing the total score the current level needs. It is rewritten whenever the main menu
 * raises Show for this object.
 */
using UnityEngine;

public class ScoreNeededToUnlock : MenuObjectListener 
{
	void Awake()
	{
		// Set before GetIdFromCamera is called.
		superId = 666;
		GetIdFromCamera();	
		EventDispatcherMainMenu.Show += Show;
		EventDispatcherMainMenu.Hide += Hide;
	}

    public void UpdateText()
    {
        GetComponent<TextMesh>().text = "<color=#00ffffff>" + LevelsManager.CurrentLevel.scoreNeeded + "</color> total score";
    }

    public override void OnShow()
    {
        UpdateText();
    }
}
