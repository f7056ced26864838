/*
 * Handles a menu button press. It hides any open extra notification and reactivates the main menu,
 * then either steps back or switches to the menu whose id was copied in Awake. It then reloads the
 * car list, unlocks the garage or shop visit achievement for those targets, and may show an
 * interstitial ad for main-menu transitions.
 */
using UnityEngine;

public class ChangeCameraMenu : MenuButton 
{
	public bool back;
	public bool resetCarCustomize;
    public bool FireAds;
	public int id;

	public CameraMenuParametrs menu;

	void Awake()
	{
		if (menu)
		{
			// Copying the id here overrides any inspector value, so ChangeMenu targets the
			// assigned menu.
			id = menu.id;
		}
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public override void OnTouch()
	{
		if (!ExtraNotification.Instance.hide)
		{
			ExtraNotification.Instance.Hide();
			MainMenuManager.Instance.MainMenu.gameObject.SetActive(true);
		}

		if (back)
		{
			MainMenuManager.Instance.Back();

			// An ad is attempted only while this not-consumed flag is set.
			if (ShowAdvertManager.showInterestitalInMainMenuNotConsumed)
			{
                ShowAdvertManager.ShowInterestitial(true);
			}
		}
		else
		{
			MainMenuManager.Instance.ChangeMenu(id);
		}

		CarsContainer.Instance.Load(); // обновление списка машин

		if (menu == MainMenuManager.Instance.Garage)
		{
			AchievementsManager.GarageVisited.Achieve(false);			
		}
		else if (menu == MainMenuManager.Instance.Store)
		{
			AchievementsManager.ShopVisited.Achieve(false);
		}
		else if (menu == MainMenuManager.Instance.MainMenu)
		{
			if (ShowAdvertManager.showInterestitalInMainMenuNotConsumed)
			{
                ShowAdvertManager.ShowInterestitial(true);
			}
		}
	}


}
