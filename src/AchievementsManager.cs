using System.Collections.Generic;

/// <summary>
/// Every achievement of the game, one entry each; an entry unlocks once and is kept between
/// starts.
/// </summary>
public class AchievementsManager
{
	private static List<Achievement> all = new List<Achievement>();

	public static Achievement Drift45 = Add(PluginsConfiguration.Achievements.Drift45);
	public static Achievement Drift60 = Add(PluginsConfiguration.Achievements.Drift60);
	public static Achievement Drift90 = Add(PluginsConfiguration.Achievements.Drift90);
	public static Achievement Drift120 = Add(PluginsConfiguration.Achievements.Drift120);
	public static Achievement DriftAddicted = Add(PluginsConfiguration.Achievements.DriftAddicted);
	public static Achievement FinishTutorial = Add(PluginsConfiguration.Achievements.FinishTutorial);
	public static Achievement GarageVisited = Add(PluginsConfiguration.Achievements.GarageVisited);
	public static Achievement ShopVisited = Add(PluginsConfiguration.Achievements.ShopVisited);
	public static Achievement GetOneStar = Add(PluginsConfiguration.Achievements.GetOneStar);
	public static Achievement GetTwoStars = Add(PluginsConfiguration.Achievements.GetTwoStars);
	public static Achievement GetThreeStars = Add(PluginsConfiguration.Achievements.GetThreeStars);
	public static Achievement NewCar = Add(PluginsConfiguration.Achievements.NewCar);
	public static Achievement Truck = Add(PluginsConfiguration.Achievements.Truck);
	public static Achievement Selfie = Add(PluginsConfiguration.Achievements.Selfie);
	public static Achievement Social = Add(PluginsConfiguration.Achievements.Social);
	public static Achievement ShareScore = Add(PluginsConfiguration.Achievements.ShareScore);
	public static Achievement Unlock2ndSeason = Add(PluginsConfiguration.Achievements.Unlock2ndSeason);

	/// <summary>
	/// Static fields start in text order, so the list exists before the first Add.
	/// </summary>
	private static Achievement Add(PluginsConfiguration.Achievements id)
	{
		Achievement achievement = new Achievement(id);
		all.Add(achievement);
		return achievement;
	}

	/// <summary>
	/// Reports every unlocked achievement to the service again (for example after a reinstall of
	/// the service's data).
	/// </summary>
	public static void RefreshAll()
	{
		foreach (Achievement achievement in all)
		{
			if (achievement.Unlocked)
			{
				achievement.Achieve(true);
			}
		}
	}
}
