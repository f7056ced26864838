using System;
using System.Collections.Generic;
using Stuff;
using UnityEngine;

/// <summary>
/// Puts the cars meant for sale on a timed promotion. The end time is saved on the first start, so
/// the countdown that ShowOffer shows goes on across starts and the sale ends for good.
/// </summary>
public class SpecialOffersManager : SingletonBehaviour<SpecialOffersManager>
{
    public List<Car> carsForSale = new List<Car>();

    /// <summary>
    /// Length of the promotion from the first start; at most a day, as the countdown (TimeCounter)
    /// shows hours without days.
    /// </summary>
    public float promotionHours = 24f;

    /// <summary>
    /// The offer buttons; ShowOffer decides in OnEnable whether it stays shown, so they are
    /// enabled again once the sale is set up.
    /// </summary>
    public ShowOffer[] offerButtons = new ShowOffer[0];

    /// <summary>
    /// Runs after the cars' ownership is loaded; owned cars are not on sale.
    /// </summary>
    public void InitSetupCarsForSale()
    {
        foreach (Car car in this.carsForSale)
        {
            // E.g. "promotion_end_car3"; the default end time is written back on the first read.
            DateTime end = PlayerPreffsDateTime.GetDateTime("promotion_end_car" + car.id_prefs, DateTime.Now.AddHours(this.promotionHours), true);
            car.end_promotion_time = end;
            car.is_on_sale = !car.possesion && (end - DateTime.Now).TotalSeconds > 0;
        }
        foreach (ShowOffer offerButton in this.offerButtons)
        {
            if (offerButton != null)
            {
                offerButton.gameObject.SetActive(true);
                offerButton.Setup();
            }
        }
    }
}
