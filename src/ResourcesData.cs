/// <summary>
/// The tuned values of the game, each read as .value. They were tuned from outside the game; here
/// each keeps the default given in code.
/// </summary>
public class ResourcesData
{
	#region switches
	/// <summary>
	/// The Halloween pumpkins (EasterManager): one in the menu, one on the level that gives extra
	/// time when driven through.
	/// </summary>
	public static ResourcesDataValue<bool> halloween = new ResourcesDataValue<bool>(true);
	/// <summary>
	/// The more-games button (MoreGamesFunkyButton).
	/// </summary>
	public static ResourcesDataValue<bool> moreGamesOn = new ResourcesDataValue<bool>(true);
	/// <summary>
	/// The partner-site button (GoToMireRen); off unless switched on.
	/// </summary>
	public static ResourcesDataValue<bool> mireren = new ResourcesDataValue<bool>(false);
	/// <summary>
	/// Video offers are shown only when a video is available; with false they are always shown.
	/// </summary>
	public static ResourcesDataValue<bool> videoAccessChecking = new ResourcesDataValue<bool>(true);
	#endregion

	#region gameplay
	/// <summary>
	/// Multiplies the points of each spoot of a Drift Burner level.
	/// </summary>
	public static ResourcesDataValue<float> scoreScale = new ResourcesDataValue<float>(1f);
	/// <summary>
	/// Share of the round given back by a collected spoot (DriftBurnerManager.Collect): mul times
	/// (0.25 + 0.8 / bonus^pow). With 0.1 and 0.5 the first spoot gives back about 0.28 of the round,
	/// the tenth 0.105, later ones fall towards 0.025.
	/// </summary>
	public static ResourcesDataValue<float> levelTimeReductionMul = new ResourcesDataValue<float>(0.1f);
	public static ResourcesDataValue<float> levelTimeReductionPow = new ResourcesDataValue<float>(0.5f);
	#endregion

	#region cash
	/// <summary>
	/// Cash paid per 10 points of a round during the first 20 rounds, and after them.
	/// </summary>
	public static ResourcesDataValue<float> cashMultiply = new ResourcesDataValue<float>(1f);
	public static ResourcesDataValue<float> cashMultiply2 = new ResourcesDataValue<float>(0.5f);
	/// <summary>
	/// Price of unlocking the next season with cash (UnlockNextSeason).
	/// </summary>
	public static ResourcesDataValue<int> cash_for_unlock_next_season = new ResourcesDataValue<int>(5000);
	/// <summary>
	/// The cash offer shows on the level select once more rounds than this were played.
	/// </summary>
	public static ResourcesDataValue<int> unlockNextSeasonInfo = new ResourcesDataValue<int>(5);
	#endregion

	#region video rewards
	/// <summary>
	/// After the free-cash video was used, the offer comes back every freeCashParmB rounds while
	/// fewer than freeCashParmA rounds were counted, then every freeCashParmC rounds
	/// (SalesAndPromoPopUps).
	/// </summary>
	public static ResourcesDataValue<int> freeCashParmA = new ResourcesDataValue<int>(10);
	public static ResourcesDataValue<int> freeCashParmB = new ResourcesDataValue<int>(3);
	public static ResourcesDataValue<int> freeCashParmC = new ResourcesDataValue<int>(5);
	/// <summary>
	/// Cash of the first, second and each later free-cash video, times driftTrucksExtraCashX.
	/// </summary>
	public static ResourcesDataValue<int> firstFreeCashAmount = new ResourcesDataValue<int>(500);
	public static ResourcesDataValue<int> secondFreeCashAmount = new ResourcesDataValue<int>(300);
	public static ResourcesDataValue<int> thirdFreeCashAmount = new ResourcesDataValue<int>(200);
	public static ResourcesDataValue<int> driftTrucksExtraCashX = new ResourcesDataValue<int>(1);
	#endregion

	#region adverts
	/// <summary>
	/// Interstitial after the summary: from round 3, every 2 rounds (3, 5, 7 ...).
	/// </summary>
	public static ResourcesDataValue<float> summaryInterestitialStart = new ResourcesDataValue<float>(3f);
	public static ResourcesDataValue<float> summaryInterestitialInverval = new ResourcesDataValue<float>(2f);
	/// <summary>
	/// Interstitial on the way back to the main menu: from round 4, every 4 rounds (4, 8, 12 ...),
	/// so it never falls on a summary round.
	/// </summary>
	public static ResourcesDataValue<float> onStartInterestitialStart = new ResourcesDataValue<float>(4f);
	public static ResourcesDataValue<float> onStartInterestitialInverval = new ResourcesDataValue<float>(4f);
	#endregion

	#region more games
	/// <summary>
	/// A failed more-games download hides the button in the first sessions.
	/// </summary>
	public static ResourcesDataValue<int> moreGamesButtonMinSession = new ResourcesDataValue<int>(2);
	/// <summary>
	/// Chance that the more-games button shows the new game after a round; 1 shows it every time.
	/// </summary>
	public static ResourcesDataValue<float> moreGamesButtonProbability = new ResourcesDataValue<float>(1f);
	#endregion
}
