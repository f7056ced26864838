/*
 * A Touchable whose Start calls Init, an empty virtual hook for subclass setup.
 */
using UnityEngine;

public class MenuButton : Touchable
{
	private void Start()
	{
		this.Init();
	}

	protected virtual void Init()
	{
	}
}
