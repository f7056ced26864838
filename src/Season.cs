/*
 * Models one season's levels and unlock state, and stores unlock flags through PlayerPrefsX under
 * the key "season" plus id. The id also serves as the index into the LevelsManager seasons list:
 * PreviousSeason and IsLast rely on this, and CompareTo lets callers sort by it. Reading Availabe
 * can unlock the season as a side effect, which saves the flag, refreshes LevelsManager and raises
 * the NewQualification notice until ConsumeNotification_Qualification clears it. Load rebuilds
 * levels from child Level components, sorts them and points each one back at this season.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public class Season : MonoBehaviour, IComparable<Season>
{
    public int id;

    public int PointsToUnlockFromPreviousSeason = 1000;

    public bool tutorial;

    public Transform[] EasterEggAnchor0;

    [SerializeField]
    public List<Level> levels = new List<Level>();

    public string season_name;

    bool _NewQualification = false;

    void Update()
    {
    }

    /// <summary>
    /// Compares against the LevelsManager list length, so the final season in that list is never
    /// Availabe and Unlock ignores it.
    /// </summary>
    public bool IsLast { get { return id == SingletonBehaviour<LevelsManager>.Instance.seasons.Count - 1; } }

    /// <summary>
    /// Availabe runs first and may set _NewQualification on this same read, so the unlock notice
    /// appears at once.
    /// </summary>
    public bool NewQualification { get { return Availabe ? _NewQualification: false; } }

    public void ConsumeNotification_Qualification()
    {
        _NewQualification = false;
    }

    [HideInInspector]
    public Season PreviousSeason
    {
        get
        {
            // Season 0 has no predecessor and yields null.
            if (id == 0) return null;
            return SingletonBehaviour<LevelsManager>.Instance.seasons[id - 1];
        }
    }

    public bool AvailableFreeRide {get{
            // A total score at the threshold unlocks free ride.
            return SingletonBehaviour<GameManager>.Instance.allSeasonsUnlocked || Score_Needed_To_Unlock_FreeRide <= Score.score;
    }}

    public static bool ExtraFeeForUnlock
    {
        get { return PlayerPrefsX.GetBool("feeforunlock", false); }
        set { PlayerPrefsX.SetBool("feeforunlock",value);}
    }

    public int Score_Needed_To_Unlock_FreeRide
    {
        get
        {
           // Example: id 2 needs 3*1500 = 4500, halved to 2250 under ExtraFeeForUnlock; integer
           // division drops any remainder.
           int extraFel = ExtraFeeForUnlock ? 2 : 1;
           return ((id+1)*1500)/extraFel;
        }
    }

    public void Unlock()
    {
        if (IsLast) return;
        // Writes the same key Availabe checks, so later reads take the already-unlocked path.
        PlayerPrefsX.SetBool("season" + id, true);
        if (this.id == 2) AchievementsManager.Unlock2ndSeason.Achieve(false);
        _NewQualification = false;
        if (LevelsManager.OnSeasonUnlockedForPaid != null)
        {
            LevelsManager.OnSeasonUnlockedForPaid();
            Debug.LogWarning("ODSFDSFDSFDSF");
        }
    }

    public bool Availabe
    {
        get
        {
            if (IsLast) return false;
            if (tutorial || SingletonBehaviour<GameManager>.Instance.allSeasonsUnlocked)
                return true;
            if (!PlayerPrefsX.GetBool("season" + id, false))
            {
                // Auto-unlock happens only after the tutorial and once the previous season's
                // summed top scores reach PointsToUnlock; the saved flag makes later reads skip
                // this check.
                if (GameplayManager.TutorialEnded && PointsToUnlock <= PreviousSeason.TotalScore)
                {
                    PlayerPrefsX.SetBool("season" + id, true);
                    SingletonBehaviour<LevelsManager>.Instance.Update_LastSeasonUnlockedField();
                    _NewQualification = true;
                    if (this.id == 2) AchievementsManager.Unlock2ndSeason.Achieve(false);
                    return true;
                }
                _NewQualification = false;
                return false;
            }
            _NewQualification = false;
            return true;
        }
        private set
        {
        }
    }

    public int TotalScore
    {
        get
        {
            int ret = 0;
            foreach (Level l in levels)
            {
                ret += SingletonBehaviour<LeaderBoards>.Instance.TopScoreForLevel(l);
            }
            return ret;
        }
    }

    [HideInInspector]
    public int PointsToUnlock
    {
        get
        {
            // Seasons 0 and 1 cost nothing; the others use PointsToUnlockFromPreviousSeason, e.g.
            // 1000, or 500 with the extra fee.
            if (id == 0 || id == 1)
                return 0;
            int extraFel = ExtraFeeForUnlock ? 2 : 1;
            return PointsToUnlockFromPreviousSeason/extraFel;
        }
    }

    public bool setuped = false;

    

    public GameObject enviro;

    public void Load()
    {
        if (!setuped)
        {
            Debug.Log("SEASON LOAD");
            // Guarded by setuped, so the child scan and sort run once per instance.
            levels = Stuff.HierarchyUtilities.GetListOfComponentsInChildren<Level>(this.gameObject);
            levels.Sort();
            levels.ForEach(i => i.season = this);
            setuped = true;
        }
    }

    public PluginsConfiguration.Leaderboards leaderboard;

    public int CompareTo(Season other)
    {
        return this.id.CompareTo(other.id);
    }
}
