/*
 * Hides every toShow object whenever this button is enabled, and shows them all when it is
 * touched.
 */
using UnityEngine;

public class OnEnableHide : MenuButton
{

	public GameObject[] toShow;

	void OnEnable()
	{
		foreach(GameObject g in toShow)
					g.SetActive(false);

	}
	public override void OnTouch() {

			foreach(GameObject g in toShow)
				g.SetActive(true);
	}
}
