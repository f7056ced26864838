using UnityEngine;

/// <summary>
/// One achievement of AchievementsManager. It unlocks once: the first Achieve keeps it in
/// PlayerPrefs ("achievement" + its name) and reports it to GooglePlayServicesController; later
/// calls do nothing, unless forced, which reports it again.
/// </summary>
public class Achievement
{
	public PluginsConfiguration.Achievements id;

	private bool loaded;
	private bool unlocked;

	public Achievement(PluginsConfiguration.Achievements id)
	{
		this.id = id;
	}

	private string PlayerPrefsKey
	{
		get { return "achievement" + id.ToString(); }
	}

	/// <summary>
	/// Read from PlayerPrefs once, then cached, since some callers ask on every physics step.
	/// </summary>
	public bool Unlocked
	{
		get
		{
			if (!loaded)
			{
				unlocked = PlayerPrefsX.GetBool(PlayerPrefsKey, false);
				loaded = true;
			}
			return unlocked;
		}
	}

	/// <summary>
	/// With force an unlocked achievement is reported to the service again.
	/// </summary>
	public void Achieve(bool force = false)
	{
		if (Unlocked && !force)
		{
			return;
		}
		if (!Unlocked)
		{
			unlocked = true;
			PlayerPrefsX.SetBool(PlayerPrefsKey, true);
		}
		GooglePlayServicesController service = SingletonBehaviour<GooglePlayServicesController>.Instance;
		if (service != null)
		{
			service.UnlockAchievement(id);
		}
	}
}
