/*
 * Listens to main-menu Show and Hide events under superId 666, and on show hides itself when the
 * current level's Available equals locked.
 */
using UnityEngine;

public class OnLockedLevel :MenuObjectListener {
	public bool locked;
	void Awake()
	{
		superId = 666;
		GetIdFromCamera();
		EventDispatcherMainMenu.Show += Show;
		EventDispatcherMainMenu.Hide += Hide;
	}
	
	public override void OnShow()
	{
		if(LevelsManager.CurrentLevel.Available == locked)
		{
			Hide(id);
		}
	}
}
