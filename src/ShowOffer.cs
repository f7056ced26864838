/*
 * Menu button that opens the ExtraNotification offer and closes the main menu on touch. It stays
 * visible only while item is on sale, unowned and before its promotion end time, and it drives a
 * TimeCounter countdown every frame.
 */
using UnityEngine;
using System;

public class ShowOffer : MenuButton 
{
	public TimeCounter Timer_In_PromotionButton;
	
    public PlayerItem item;

    public override void OnTouch()
    {
        SingletonBehaviour<ExtraNotification>.Instance.ShowOffer();
        SingletonBehaviour<MainMenuManager>.Instance.CloseMainMenu();
    }
	
	// Use this for initialization
	void Start () 
    {
		// Replaces any inspector-assigned timer with the TimeCounter on this object.
		Timer_In_PromotionButton = GetComponent<TimeCounter>();
    }

    public void Setup()
    {
        if (item == null)
        {
            gameObject.SetActive(false);
            return;
        }

        if (!item.is_on_sale || item.possesion)
            gameObject.SetActive(false);
        else
            gameObject.SetActive((item.end_promotion_time - System.DateTime.Now).TotalSeconds > 0);
    }

	void OnEnable()
    {
		Setup();
	}
	
	// Update is called once per frame
	void Update ()  
    {
        if (item!=null && item.is_on_sale && !item.possesion)
        {
            Timer_In_PromotionButton.time_span = (item.end_promotion_time - System.DateTime.Now);
            Timer_In_PromotionButton.OnUpdate();
            // Clearing is_on_sale on the item itself keeps later Setup calls hiding the button
            // too.
            if ((item.end_promotion_time - System.DateTime.Now).TotalSeconds < 0)
            {
                item.is_on_sale = false;
                gameObject.SetActive(false);
            }
        }
	}
}
