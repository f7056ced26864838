/*
 * Pages through groups of store objects, one group visible at a time. `Next` wraps the index with
 * a modulo and `Previous` stops at 0. `Setup` hides the Previous button on the first page and the
 * Next button on the last, then activates only the current group. Button events are subscribed on
 * enable and removed on disable.
 */
using UnityEngine;

[System.Serializable]
public class ListInStoreEntity
{
	public GameObject[] allObjects;
}
public class ListInStore : MonoBehaviour {


	public NextPreviousChooser NextButton;
	public NextPreviousChooser PreviosButton;
	[SerializeField]
	public ListInStoreEntity[] allLists;

	private int id;

	void Next()
	{
		id++;
		// With 3 lists, index 2 becomes 0.
		id = id % allLists.Length;
		Setup();
	}

	void Previous()
	{
		id = id - 1;
		if (id < 0)
			id = 0;
		Setup();
	}
	void Setup()
	{
		if (id == 0)        
		{
			this.PreviosButton.gameObject.SetActive(false);
			this.NextButton.gameObject.SetActive(true);
		}
		else if (id == allLists.Length - 1)        
		{
			this.PreviosButton.gameObject.SetActive(true);
			this.NextButton.gameObject.SetActive(false);
		}
		else        
		{
			this.PreviosButton.gameObject.SetActive(true);
			this.NextButton.gameObject.SetActive(true);
		}
		for (int i = 0; i < allLists.Length; i++)
		{
			foreach (GameObject obj in allLists[i].allObjects)
			{
				// Every object in each group is set, so switching pages turns the old group off.
				obj.SetActive(i == id);
			}
		}
	}
	void OnEnable()
	{

		// Each time it is enabled, the list reopens on the first page.
		id = 0;
		NextButton.Next += Next;
		PreviosButton.Previous += Previous;
		Setup();
	}
	void OnDisable()
	{
		NextButton.Next -= Next;
		PreviosButton.Previous -= Previous;
	}
}
