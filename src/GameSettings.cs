/*
 * Static settings backed by PlayerPrefs: a lazily cached total gameplay count, a session counter
 * bumped once per run, and paid-user and like flags.
 */
using UnityEngine;

public class GameSettings
{
	public static int NUMBER_OF_GAMEPLAYS_SINCE_STARTUP = 0;

	/// <summary>
	/// The value -1 means not yet loaded, so the first get or set reads the stored value.
	/// </summary>
	static int _number_of_total_gameplays = -1;
	public static int NUMBER_OF_TOTAL_GAMEPLAYS
	{
		get 
		{
			if (_number_of_total_gameplays == -1)
				_number_of_total_gameplays = PlayerPrefs.GetInt("nof_gameplays", 0);
			return _number_of_total_gameplays;
		}
		set 
		{ 
			if (_number_of_total_gameplays == -1)
				_number_of_total_gameplays = PlayerPrefs.GetInt("nof_gameplays", 0);
			_number_of_total_gameplays = value;
			PlayerPrefs.SetInt("nof_gameplays", _number_of_total_gameplays);

			// Setting 501 unlocks the achievement but 500 does not, and every later set above 500
			// calls Achieve again.
			if (_number_of_total_gameplays > 500)
			{
				AchievementsManager.DriftAddicted.Achieve(false);
			}
		}
	}

	static bool number_of_sessions_field_setuped = false;
	public static int NUMBER_OF_SESSIONS
	{
		get 
		{
			int sessions = PlayerPrefs.GetInt("nof_sessions", 0);
			// Only the first read in a run increments and saves the count. For example, a stored 4
			// returns 5, and later reads return 5.
			if (!number_of_sessions_field_setuped)
			{
				sessions++;
				PlayerPrefs.SetInt("nof_sessions", sessions);
				number_of_sessions_field_setuped = true;
			}					

			return sessions;
		}
	}


	public static bool IS_PAID_USER
	{
		get { return PlayerPrefsX.GetBool("paid_user", false); }
		set 
		{ 
			PlayerPrefsX.SetBool("paid_user", value);

			// The check avoids invoking the delegate when it has no subscribers.
			if (ShowBonus.UpdateBonusObjects != null)
			{
				ShowBonus.UpdateBonusObjects();
			}
		}
	}

	public static bool FACEBOOK_LIKED
	{
		get { return PlayerPrefsX.GetBool("fb_liked", false); }
		set 
		{ 
			PlayerPrefsX.SetBool("fb_liked", value);
		}
	}
	
	// Данная функция позволяет установить, нужно ли отображать рекламу
	public static bool SHOW_MOREGAMES_ON_EXIT
	{
		get 
		{ 
			return false;
		}
	}

	public static bool SHOW_MOREGAMES_AFTER_GAMEPLAY
	{
		get 
		{ 
			return false;			
		}
	}

	static float last_showed_more_games = 0;
}
