/*
 * A menu button whose touch triggers the GameplayManager action chosen by its type: start gameplay
 * with or without the tutorial, dismiss the tutorial, toggle pause, or go to the summary. Exit
 * ends gameplay before loading the summary, while Summary only loads it. A type not listed does
 * nothing.
 */
using UnityEngine;

public class GameplayButton : MenuButton {
	public GameplayButtonType type;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public override void OnTouch()
	{
		switch(type)
		{
		case GameplayButtonType.PLAY_AND_TUTORIAL:
			GameplayManager.Instance.StartGameplayTutorial();
			break;
		case GameplayButtonType.PLAY:
			GameplayManager.Instance.TurnOnGameplay();
			break;
		case GameplayButtonType.DONTSHOW:
			GameplayManager.Instance.DontShowTutorialAgainAndRun();
			break;
		case GameplayButtonType.PAUSE:
			GameplayManager.Instance.PauseSwitch();
			break;
		case GameplayButtonType.EXIT:		
			
			GameplayManager.Instance.EndGameplay();
			GameplayManager.Instance.LoadSummaryScreen();
			break;
		case GameplayButtonType.SUMMARY:		
			
			GameplayManager.Instance.LoadSummaryScreen();
			break;
	
		}
	}
}
