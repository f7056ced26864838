/*
 * A menu button spends cash to unlock the season indexed by LevelsManager.lastLocked. It toggles
 * the buy, need-more-gold and great-deal objects to show the result. OnEnable refreshes the price
 * text and hides buy when lastLocked is -1, which the code treats as nothing left to unlock.
 */
using UnityEngine;

public class UnlockNextSeason : MenuButton {
	public GameObject buy;
	public GameObject need_more_gold;
	public GameObject great_deal;
	public GameObject info_all_allready_unlocked;
	
	public Cash_or_Bullet_Text unlockText;
	
	void OnEnable () {
		unlockText.amount = ResourcesData.cash_for_unlock_next_season.value;
		unlockText.UpdateSelf();
		
		var allAllreadyUnlocked = SingletonBehaviour<LevelsManager>.Instance.lastLocked == -1;
		// Only this object is null-checked, so the other three must be assigned.
		if (info_all_allready_unlocked != null) info_all_allready_unlocked.SetActive(allAllreadyUnlocked);
		buy.SetActive(!allAllreadyUnlocked);
		need_more_gold.SetActive(false);
		great_deal.SetActive(false);
	}
	
	public override void OnTouch () {
		if (SingletonBehaviour<LevelsManager>.Instance.lastLocked == -1) return;
		
		// Cash equal to the price is enough. A price of 500 with 500 cash unlocks the season and
		// leaves 0.
		if (Score.cash < ResourcesData.cash_for_unlock_next_season.value){
			buy.SetActive(false);
			need_more_gold.SetActive(true);
			great_deal.SetActive(false);
		}
		else {
			buy.SetActive(false);
			need_more_gold.SetActive(false);
			great_deal.SetActive(true);
			Score.cash -= ResourcesData.cash_for_unlock_next_season.value;
			int index = SingletonBehaviour<LevelsManager>.Instance.lastLocked;
			SingletonBehaviour<LevelsManager>.Instance.seasons[index].Unlock();
		}
	}
}
