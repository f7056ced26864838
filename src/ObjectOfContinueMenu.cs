/*
 * One step of a continue-menu sequence: TurnOn checks this object's type and either shows it or
 * calls the sibling ContinueMenuControler's Next to skip it. Once shown, it calls SelfEventDisp
 * and, for the menu after gameplay, the gameplay manager's end-of-gameplay interstitial step. A
 * type that matches none of the checks is not activated here, yet it still reaches SelfEventDisp.
 */
using UnityEngine;
using Stuff;

public class ObjectOfContinueMenu : MonoBehaviour {

	private ContinueMenuControler _continueMenuControler;

	public NotificationTypeInMenu type = NotificationTypeInMenu.DEFAULT;

	public bool GameplayEndMenu = false; //whether it is menu showing up after gameplay or in menu on request

	#region basic_object_funcionality
	/// <summary>
	/// Static, so the count is shared by all WEAPON steps and kept for the whole run.
	/// </summary>
	public static int weapon_offset = 0;
	public virtual void TurnOn()
	{
		if(type == NotificationTypeInMenu.WEAPON)
		{
			weapon_offset++;
			// Shows on calls 5 and 20 of every 51, for example the 5th, 20th, 56th and 71st.
			if(weapon_offset % 51 == 5 || weapon_offset % 51 == 20)
			{
				this.gameObject.SetActive(true);
			}
			else
			{
				continueMenuControler.Next();
				return;
			}
		}
		if (type == NotificationTypeInMenu.DEFAULT)
		{
			this.gameObject.SetActive(true);
		}
		if(type == NotificationTypeInMenu.ONLOW_TIMESHIFT)
		{
			Debug.Log("TIME SHIFT IS: " + TimeControler.timeShift);
			// Shows only when a video ad is available or video checking is disabled, and timeShift
			// is below 5.
			if((VideoAdsController.IsAnyVideoAvailable || !ResourcesData.videoAccessChecking.value) && TimeControler.timeShift < 5.0f)
			{
				this.gameObject.SetActive(true);
			}
			else
			{
				continueMenuControler.Next();
				return;
			}		
		}
		if(type == NotificationTypeInMenu.MOREGAMES)
		{
			if(GameSettings.SHOW_MOREGAMES_AFTER_GAMEPLAY)
			{
				this.gameObject.SetActive(true);
			}
			else
			{
				continueMenuControler.Next();
				return;
			}			
		}
        if (type == NotificationTypeInMenu.QUALIFICATION)
        {
            Season _SeasonQualificated = null;

            // Every season's new qualification is consumed, not only the first; any one found
            // makes the step show.
            SingletonBehaviour<LevelsManager>.Instance.seasons.ForEach(
                delegate(Season season)

                    {
                        if (season.NewQualification)
                            {
                                    season.ConsumeNotification_Qualification();
                                    _SeasonQualificated = season;
                            }
                    }

            );

            if (_SeasonQualificated == null)
            {
                continueMenuControler.Next();
                return;
            }
            else
                this.gameObject.SetActive(true);
        }

		continueMenuControler.SelfEventDisp();

		if(GameplayEndMenu)
		{
			SingletonBehaviour<GameplayManager>.Instance.EndGameplayInterestitialStuff();
		}

	}

	ContinueMenuControler continueMenuControler
	{
		get{
			// Looked up once through Get_From_Brotherhood and then cached.
			if(_continueMenuControler == null)
			{
				_continueMenuControler = this.gameObject.Get_From_Brotherhood<ContinueMenuControler>();
			}
			return _continueMenuControler;
		}
	}

	#endregion
}
