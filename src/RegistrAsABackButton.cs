/*
 * While enabled, registers this object's MenuButton as InputKeysManager.backButton, and clears it
 * to null on disable.
 */
using UnityEngine;

public class RegistrAsABackButton : MonoBehaviour {
	
	void OnEnable()
	{
		InputKeysManager.backButton = GetComponent<MenuButton>();
	}
	
	void OnDisable()
	{
		InputKeysManager.backButton = null;
	}
}
