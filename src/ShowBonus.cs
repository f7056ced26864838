using UnityEngine;
using System;

public class ShowBonus : MonoBehaviour
{
    public GameObject[] objects_to_show_on_bonus;
    public GameObject[] objects_to_hide_on_bonus;

    public static bool IS_BONUS
    { 
        get
        {
            // A paid user, or any player past 4 sessions (5 or more), gets the bonus.
            return GameSettings.IS_PAID_USER || (GameSettings.NUMBER_OF_SESSIONS > 4);
        }
    } 

    public static Action UpdateBonusObjects;

	// Use this for initialization
	void OnEnable () 
    {
        // Raising UpdateBonusObjects re-runs this handler, which refreshes visibility for every
        // enabled instance; removing first keeps one subscription however often it runs.
        // OnDisable removes the subscription so disabled objects are not refreshed.
        UpdateBonusObjects -= OnEnable;
        UpdateBonusObjects += OnEnable;
        bool is_bonus = IS_BONUS;
        
        foreach (var go in objects_to_show_on_bonus)
            go.SetActive(is_bonus);
        foreach (var go in objects_to_hide_on_bonus)
            go.SetActive(!is_bonus);
	}

    void OnDisable()
    {
        UpdateBonusObjects -= OnEnable;
    }
}
