/*
 * Owns the list of seasons and environments and the static current level and season. Play mode
 * begins at the tutorial level and hooks `SetupLevel` to level choice. On first load it reads the
 * saved season and sets up that season's first level, showing only that level and its environment.
 * In edit mode `Update` rebuilds, sorts and renames seasons, levels and the environment list every
 * frame. Start and stop requests go to the DriftBurner or Tutorial manager according to the
 * current level's type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
[ExecuteInEditMode]
public class LevelsManager : SingletonBehaviour<LevelsManager>
{
	[SerializeField]
	public List<GameObject> Enviroments = new List<GameObject>();
	[SerializeField]
	public List<Season> seasons = new List<Season>();
	public static Action OnSeasonUnlockedForPaid;
    public Level tutorial;
    public Transform DefaultStartPosition;
    private static bool loaded = false;
    private static Season _currentSeason;
	private int _LastSeasonUnlocked;

    public static Level CurrentLevel;
	public static Action<Season> OnChooseSeasonAction = null;


	public int _SeasonsCount
	{
		get
		{
			return seasons.Count;
		}
	}

	public int LastSeasonUnlocked
	{
		get
		{
			return this._LastSeasonUnlocked;
		}
	}
	public void Update_LastSeasonUnlockedField()
	{
		// Starting at 0 means the result is 0 when no season is available.
		int highestId = 0;
		foreach(Season sesona in seasons)
		{
			if(sesona.Availabe)
			{
				if(sesona.id > highestId)
				{
					highestId = sesona.id;
				}
			}
		}
		this._LastSeasonUnlocked = highestId;
	}
	public int lastLocked 
	{
		get
		{
			// Index 0 is never checked. With seasons 0 to 3 where only 2 is unavailable, this
			// returns 2. Reaching a season marked `IsLast` first, or finding none locked, gives
			// -1.
			for (int i = 1; i < seasons.Count; i++)
			{
				if (seasons[i].IsLast)
					return -1;
				if (!seasons[i].Availabe)
					return i;
			}
			return -1;
		}
	}

    public static Season CurrentSeason
    {
        get
        {
            // The first read triggers the lazy `Load`, so any caller may come before `Start`.
            if (!loaded)
                Load();
            return _currentSeason;
        }
        private set
        {
			// The season's id is used as an index into `seasons`, so ids must match list
			// positions. After storing, listeners are notified and the choice is saved under
			// "seasonc".
			_currentSeason = SingletonBehaviour<LevelsManager>.Instance.seasons[Stuff.MathfUtilities.ArrayClamp(value.id,SingletonBehaviour<LevelsManager>.Instance.seasons.Count)];
			if (OnChooseSeasonAction != null)
				OnChooseSeasonAction(_currentSeason);
			Save();
		}
    }
	public static void SetupLevel(Level level)
	{
		foreach (Season season in SingletonBehaviour<LevelsManager>.Instance.seasons)
		{
			// Every other level in every season is hidden, so only the chosen one stays active.
			foreach (Level l in season.levels)
			{
				if (l != level)
					l.Hide();
			}		
		}
		level.Show();
		CurrentLevel = level;
		LoadEnviro(level.GetEnviro());
	}
    void Start()
    {
        if (Application.isPlaying)
        {
            // Set before `Load`, which replaces it with the saved season's first level when
            // loading has not happened yet.
            CurrentLevel = tutorial;
            ChooseLevel.OnChooseLevelAction += SetupLevel;
            Load();
        }
		Update_LastSeasonUnlockedField();
    }
    void Update()
    {
        if (!Application.isPlaying)
        {
            // Edit-mode rebuild: levels are renamed "@id", and each distinct environment is listed
            // once.
            seasons = Stuff.HierarchyUtilities.GetListOfComponentsInChildren<Season>(SingletonBehaviour<LevelsManager>.Instance);
			seasons.Sort();
			Enviroments = new List<GameObject>();
			foreach (Season season in SingletonBehaviour<LevelsManager>.Instance.seasons)
			{
				season.Load();
				foreach (Level l in season.levels)
				{
					l.name = "@"+l.id.ToString();
					GameObject env = l.GetEnviro();
					if (!Enviroments.Contains(env))
						Enviroments.Add(env);
				}
			}
        }
    }


	private static void Load()
	{
        if (!loaded)
        {
            foreach (Season season in SingletonBehaviour<LevelsManager>.Instance.seasons)
                season.Load();

            // The stored id goes through the same clamp as in `SeasonFromId`.
            _currentSeason = SeasonFromId(PlayerPrefs.GetInt("seasonc", 0));

            SetupLevel(_currentSeason.levels[0]);
            // The flag is static and set only after setup, so loading happens once per app run.
            loaded = true;
        }
	}
	private static void Save()
	{
		PlayerPrefs.SetInt("seasonc", _currentSeason.id);
	}

	static Season SeasonFromId(int id)
	{
		return SingletonBehaviour<LevelsManager>.Instance.seasons[Stuff.MathfUtilities.ArrayClamp(id,SingletonBehaviour<LevelsManager>.Instance.seasons.Count)];
	}
	public static void NextSeason()
	{
		// Assigning through the setter notifies listeners and saves, unlike the direct field write
		// in `Load`.
		CurrentSeason = SeasonFromId( CurrentSeason.id + 1);
	}
	public static void PreviousSeason()
	{
		CurrentSeason = SeasonFromId(CurrentSeason.id - 1);
	}
	public void StartGameplay()
	{

		if (CurrentLevel.startPoint != null)
		{
			CarMain.instance.SetStartPosition((CurrentLevel.startPoint));
		}
		else
		{
			CarMain.instance.SetStartPosition((DefaultStartPosition));
		}
        switch (CurrentLevel.type)
        {
            case LevelType.DriftBurner:
                DriftBurnerManager.Instance.StartGameplay();
                break;
			case LevelType.Tutorial:
				TutorialManager.Instance.StartGameplay();
                break;
        }
	}
	public void StopGameplay()
	{
        switch (CurrentLevel.type)
        {
			case LevelType.DriftBurner:
				DriftBurnerManager.Instance.StopGameplay();
				break;
			case LevelType.Tutorial:
				TutorialManager.Instance.StopGameplay();
                break;
        }

	}
	public static void LoadEnviro(GameObject _enviroment)
	{
		if (_enviroment == null)
		{
			Debug.LogError ("WTF... NO ENVIROMENT, FIX THAT");
			return;
		}
		// Only the matching environment stays active. A null argument logs an error and leaves
		// every environment as it was.
		foreach (GameObject env in instance.Enviroments)
		{
			env.SetActive(_enviroment == env);
		}
	}
}
