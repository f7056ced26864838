/*
 * Builds a row of level buttons for every season except season 0 at Start, then redraws the
 * level-choice screen when it is enabled, when Next or Previous changes the season, when a play
 * mode is picked, and when LevelsManager reports a paid season unlock. Each redraw goes through
 * SetMenu. It sets the navigation buttons, the score texts and the title, then picks one panel
 * layout from the season state (last, tutorial, available or locked) and the GameplayManager mode.
 * Last, it shows only the current season's panel, re-sets its level buttons and fills the
 * star-reward deal panel for LevelsManager.CurrentLevel.
 */
using System.Collections.Generic;
using Stuff;
using UnityEngine;

public class MenuController_LevelChoose : MonoBehaviour
{
	public TextPrint SeasonTittle;
	public NextPreviousChooser NextButton;
	public NextPreviousChooser PreviousButton;
	public GameObject Tutorial;

	/// <summary>
	/// One list of level buttons per season, appended in LevelsManager's season order and read back
	/// by season.id, so season ids must match their positions in that order.
	/// </summary>
	public List<List<ChooseLevel>> levelPanels = new List<List<ChooseLevel>>();
	public List<GameObject> SeasonPanels;

	public GameObject Scores;

	public GameObject StartButton;

	public TextMesh SeasonTuUnlockText;
	public TextMesh SeasonScoreText;

	public ButtonWithDelegate Button_TimeAtackMode;
	public ButtonWithDelegate Button_FreeRide;

	public TextMesh WorldSeasonScore;
	public TextMesh WorldTotalScore;

	public ChooseLevel LevelPrefab;
	public GameObject Center;
	public GameObject Offset;

	public GameplayButton gamePlayButton;

	public GameObject DealPanel;
	public Cash_or_Bullet_Text Deal_star1, Deal_star2, Deal_star3;
	public GameObject Deal1_Rewarded, Deal2_Rewarded, Deal3_Rewarded;

	public TextMesh Deal_score_needed1, Deal_score_needed2, Deal_score_needed3;

	public GameObject unlockLastSeason;

	Season CurrentSeason
	{
		get
		{
			return LevelsManager.CurrentSeason;
		}
	}

	private void Start()
	{
		// Step between neighbouring level buttons: the local-space vector from Center to Offset.
		Vector3 offset = Offset.transform.localPosition - Center.transform.localPosition;

		foreach (var season in SingletonBehaviour<LevelsManager>.Instance.seasons)
		{
			// Added before the id-0 check so season 0 still gets an empty slot and later indices
			// stay aligned.
			levelPanels.Add(new List<ChooseLevel>());

			if (season.id == 0)
				continue;


			foreach (var lvl in season.levels)
			{
				var item = Instantiate(LevelPrefab) as ChooseLevel;
				// SeasonPanels needs an entry for every season id that gets buttons.
				TransformUtilities.SetParentAndResetTransform(item.gameObject, SeasonPanels[season.id], false);

				// Centres the row on Center, with lvl.id 0 at the Offset end. For 3 levels the
				// factor is 2 - id - 1, giving 1, 0 and -1, so ids 0, 1 and 2 sit at Offset, at
				// Center and one step past Center. For 4 levels the factors are 1.5, 0.5, -0.5 and
				// -1.5.
				item.transform.localPosition = (season.levels.Count - 1 - lvl.id - (season.levels.Count - 1) / 2.0f) * offset + Center.transform.localPosition;
				item.gameObject.SetActive(true);
				item.level = lvl;

				levelPanels[season.id].Add(item);
				item.SetUp();
			}
		}

		// Wired in Start, so each mode button gets its handler once for the component's lifetime,
		// while the handlers in OnEnable are added and removed with each enable and disable.
		Button_FreeRide.OnTouchAction += OnFreeRide;
		Button_TimeAtackMode.OnTouchAction += OnAtackTime;

	}

	void OnFreeRide()
	{
		// SetMenu runs again because its panel layout depends on the mode. The chosen button is
		// drawn white and the other gray.
		SingletonBehaviour<GameplayManager>.Instance.type = GameplayManager.GameplayMode.FREE_RIDE;

		Button_FreeRide.GetComponent<TextMesh>().color = Color.white;
		Button_TimeAtackMode.GetComponent<TextMesh>().color = Color.gray;

		SetMenu();


	}

	void OnAtackTime()
	{
		SingletonBehaviour<GameplayManager>.Instance.type = GameplayManager.GameplayMode.TIME_ATACK;

		Button_FreeRide.GetComponent<TextMesh>().color = Color.gray;
		Button_TimeAtackMode.GetComponent<TextMesh>().color = Color.white;

		SetMenu();
	}

	private void OnEnable()
	{
		// Every handler added here is removed in OnDisable, so repeated enable and disable cycles
		// do not stack subscriptions.
		NextButton.Next += Next;
		PreviousButton.Previous += Previous;

		SetMenu();

		ChooseLevel.OnChooseLevelAction += updateDealPanel;

		LevelsManager.OnSeasonUnlockedForPaid += SetMenu;

	}

	private void OnDisable()
	{
		NextButton.Next -= Next;
		PreviousButton.Previous -= Previous;

		ChooseLevel.OnChooseLevelAction -= updateDealPanel;

		// Hiding the deal panel makes updateDealPanel return early until a setup method shows it
		// again.
		DealPanel.SetActive(false);

		LevelsManager.OnSeasonUnlockedForPaid -= SetMenu;

	}

	private void Next()
	{
		LevelsManager.NextSeason();
		SetMenu();
	}

	private void Previous()
	{
		LevelsManager.PreviousSeason();
		SetMenu();
	}

	private void UpdateLevelPanels()
	{
		if (levelPanels.Count > CurrentSeason.id && levelPanels[CurrentSeason.id] != null)
		{
			foreach (var levelPan in levelPanels[CurrentSeason.id])
			{
				levelPan.SetUp();
			}
		}

		// Outside the tutorial, the season's first level button is touched, which needs at least
		// one button in that list. The tutorial season instead raises OnChooseLevelAction with
		// LevelsManager's tutorial level, which also reaches this controller's updateDealPanel
		// while it is enabled.
		if (!CurrentSeason.tutorial)
		{
			if (levelPanels.Count > CurrentSeason.id)
			{
				levelPanels[CurrentSeason.id][0].OnTouch();
			}
		}
		else
		{
			if (ChooseLevel.OnChooseLevelAction != null)
			{
				ChooseLevel.OnChooseLevelAction(SingletonBehaviour<LevelsManager>.Instance.tutorial);
			}
		}
	}

	private void SetMenu()
	{
		// Previous is hidden on season 0 and Next on the last season, so navigation cannot step
		// past either end.
		PreviousButton.gameObject.SetActive(CurrentSeason.id != 0);
		NextButton.gameObject.SetActive(!CurrentSeason.IsLast);

		if (CurrentSeason.tutorial || CurrentSeason.IsLast)
		{
			WorldSeasonScore.text = "N/A";
		}
		else
		{
			// A leaderboard value that parses as an integer below the local season total is
			// replaced by that total: a world score of "120" with a TotalScore of 150 shows "150".
			// "N/A" and text that does not parse are shown unchanged.
			WorldSeasonScore.text = SingletonBehaviour<GooglePlayServicesController>.Instance[CurrentSeason.leaderboard];

			if (WorldSeasonScore.text != "N/A")
			{
				int worldScore = 0;
				if (int.TryParse(WorldSeasonScore.text, out worldScore))
				{
					if (worldScore < CurrentSeason.TotalScore)
					{
						WorldSeasonScore.text = CurrentSeason.TotalScore.ToString();
					}
				}
			}
		}

		// Same rule for the overall leaderboard, compared with Score.score.
		WorldTotalScore.text = SingletonBehaviour<GooglePlayServicesController>.Instance[PluginsConfiguration.Leaderboards.totalScore];

		if (WorldTotalScore.text != "N/A")
		{
			int worldScore = 0;
			if (int.TryParse(WorldTotalScore.text, out worldScore))
			{
				if (worldScore < Score.score)
				{
					WorldTotalScore.text = Score.score.ToString();
				}
			}
		}

		SetTittle();

		if (CurrentSeason.IsLast)
		{
			ChooseModePanelSetActive(false);
			SetupPanelForLastSeason();
		}
		else if (CurrentSeason.tutorial)
		{
			ChooseModePanelSetActive(false);
			SetupPanelForTutorial();
		}
		else if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
		{
			if (CurrentSeason.Availabe)
			{
				ChooseModePanelSetActive(true);
				if (CurrentSeason.AvailableFreeRide)
				{
					SetupPanelForUnlockedFreeRide();
				}
				else
				{
					SetupPanelForLockedFreeRide();
				}
			}
			else
			{
				ChooseModePanelSetActive(false);
				SetupPanelForLockedSeason();
			}
		}
		else if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.TIME_ATACK)
		{
			if (CurrentSeason.Availabe)
			{
				ChooseModePanelSetActive(true);
				SetupPanelForUnlockedSeason();
			}
			else
			{
				ChooseModePanelSetActive(false);
				SetupPanelForLockedSeason();
			}
		}

		HideShowPanel(CurrentSeason.id);
		UpdateLevelPanels();

		// Runs after the setup methods because updateDealPanel fills the panel only when the
		// chosen setup left it active. Of the setup methods, only SetupPanelForUnlockedSeason does
		// that.
		updateDealPanel(LevelsManager.CurrentLevel);
	}

	private void ChooseModePanelSetActive(bool stat)
	{
		Button_TimeAtackMode.gameObject.SetActive(stat);
		Button_FreeRide.gameObject.SetActive(stat);
	}

	void SetupPanelForLastSeason()
	{
		DealPanel.SetActive(false);
		StartButton.SetActive(false);
		Scores.gameObject.SetActive(false);
		SeasonTuUnlockText.gameObject.SetActive(false);
		unlockLastSeason.SetActive(false);
	}

	void SetupPanelForTutorial()
	{
		DealPanel.SetActive(false);
		StartButton.SetActive(true);
		SeasonTuUnlockText.gameObject.SetActive(false);
		Scores.gameObject.SetActive(false);
		unlockLastSeason.SetActive(false);
	}

	void SetupPanelForLockedSeason()
	{
		SeasonTuUnlockText.gameObject.SetActive(true);
		// Seasons above 1 show the points needed from the previous season; seasons 0 and 1 show
		// finishing the tutorial. The quad tag is Unity rich text that inserts an image from the
		// TextMesh renderer's material at index 1.
		if (CurrentSeason.id > 1)
		{
			SeasonTuUnlockText.text = "TO UNLOCK: <quad material=1 size=110 x=0.25 y=0.25 width=0.25 height=0.25 />" + CurrentSeason.PointsToUnlock.ToString() + " from previous season";
		}
		else
		{
			SeasonTuUnlockText.text = "TO UNLOCK: Finish tutorial" + "<quad material=1 size=110 x=0.0 y=0.0 width=0.01 height=0.01 />";
		}
		DealPanel.SetActive(false);
		StartButton.SetActive(false);

		// The unlock offer replaces the score block only when total gameplays exceed
		// ResourcesData.unlockNextSeasonInfo.value and this season is the one LevelsManager marks
		// as lastLocked.
		if (GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS > ResourcesData.unlockNextSeasonInfo.value && !CurrentSeason.IsLast && SingletonBehaviour<LevelsManager>.Instance.lastLocked == CurrentSeason.id)
		{
			Scores.gameObject.SetActive(false);
			unlockLastSeason.SetActive(true);
		}
		else
		{
			Scores.gameObject.SetActive(true);
			unlockLastSeason.SetActive(false);
		}
	}

	void SetupPanelForUnlockedSeason()
	{
		DealPanel.SetActive(true);
		StartButton.SetActive(true);
		SeasonTuUnlockText.gameObject.SetActive(false);
		Scores.gameObject.SetActive(true);
		unlockLastSeason.SetActive(false);
	}

	void SetupPanelForLockedFreeRide()
	{
		DealPanel.SetActive(false);
		StartButton.SetActive(false);
		SeasonTuUnlockText.gameObject.SetActive(true);
		SeasonTuUnlockText.text = "TO UNLOCK: <quad material=1 size=110 x=0.25 y=0.25 width=0.25 height=0.25 />" + CurrentSeason.Score_Needed_To_Unlock_FreeRide.ToString() + " total score";
		Scores.gameObject.SetActive(true);
		unlockLastSeason.SetActive(false);
	}

	void SetupPanelForUnlockedFreeRide()
	{
		DealPanel.SetActive(false);
		StartButton.SetActive(true);
		SeasonTuUnlockText.gameObject.SetActive(false);
		Scores.gameObject.SetActive(true);
		unlockLastSeason.SetActive(false);
	}

	void updateDealPanel(Level level)
	{
		if (!DealPanel.activeSelf)
			return;
		// Each star shows its reward amount while the level's leaderboard score is below that
		// star's threshold, and shows its rewarded marker once the score reaches it. With stars
		// 100, 200 and 300 and a score of 250, stars 1 and 2 show as rewarded and star 3 shows
		// revenue[2]. Both stars and revenue need at least three entries.
		int levelScore = level.LeaderBoardScore;

		if (levelScore < level.stars[0])
		{
			Deal_star1.amount = level.revenue[0];
			Deal_star1.UpdateSelf();
			Deal1_Rewarded.SetActive(false);
			Deal_star1.gameObject.SetActive(true);
		}
		else
		{
			Deal1_Rewarded.SetActive(true);
			Deal_star1.gameObject.SetActive(false);
		}

		if (levelScore < level.stars[1])
		{
			Deal_star2.amount = level.revenue[1];
			Deal_star2.UpdateSelf();

			Deal2_Rewarded.SetActive(false);
			Deal_star2.gameObject.SetActive(true);
		}
		else
		{
			Deal2_Rewarded.SetActive(true);
			Deal_star2.gameObject.SetActive(false);
		}

		if (levelScore < level.stars[2])
		{
			Deal_star3.amount = level.revenue[2];
			Deal_star3.UpdateSelf();

			Deal3_Rewarded.SetActive(false);
			Deal_star3.gameObject.SetActive(true);
		}
		else
		{
			Deal3_Rewarded.SetActive(true);
			Deal_star3.gameObject.SetActive(false);
		}

		Deal_score_needed1.text = level.stars[0].ToString();
		Deal_score_needed2.text = level.stars[1].ToString();
		Deal_score_needed3.text = level.stars[2].ToString();
	}

	void SetTittle()
	{
		// The last season is a placeholder entry with a fixed title and a score of 0.
		if (LevelsManager.CurrentSeason.IsLast)
		{
			var tittle = "SOON MORE LEVELS!";
			SeasonScoreText.text = "0";
			SeasonTittle.SetText(tittle);

			return;
		}
		string seasonName = string.Empty;

		if (LevelsManager.CurrentSeason.tutorial)
		{
			seasonName = "TUTORIAL";
		}
		else
		{
			// The id gets a literal 0 in front, so season 3 reads "SEASON 03". The season name
			// follows after an en dash.
			seasonName = "SEASON " + "0" + CurrentSeason.id.ToString();
		}

		SeasonTittle.SetText(seasonName + " " + "–" + " " + LevelsManager.CurrentSeason.season_name);
		SeasonScoreText.text = CurrentSeason.TotalScore.ToString();
	}

	private void HideShowPanel(int id)
	{
		// Activates only the panel at index id; an id outside the list hides every panel.
		for (int i = 0; i < SeasonPanels.Count; i++)
		{
			SeasonPanels[i].SetActive(i == id);
		}
	}
}
