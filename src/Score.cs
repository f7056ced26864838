/*
 * Holds cash and total score as statics. Cash loads from PlayerPrefs on first read, and each set
 * saves it and refreshes the menu. Score sums top leaderboard scores over non-tutorial seasons
 * that have a leaderboard.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    static int _cash;
    static bool cash_loaded = false;
    public static int cash
    {
        get
        {
            if (!cash_loaded)
                Load();

            return _cash;
        }
        set
        {
            _cash = value;
            PlayerPrefs.SetInt("cash", _cash);
            EventDispatcherMainMenu.UpdateCash();
        }
    }
    public static bool isDirty = true;
    static int _score;
    public static int score
    {
        get
        {
            // The sum is rebuilt while isDirty is true; otherwise the cached value is returned.
            if (isDirty)
            {
                int s = 0;
                foreach (Season season in LevelsManager.Instance.seasons)
                {
                    if (season.tutorial) continue;
                    if (season.leaderboard == PluginsConfiguration.Leaderboards.none) continue;
                    foreach (Level l in season.levels)
                        s += LeaderBoards.Instance.TopScoreForLevel(l);
                }
                _score = s;
            }
            return _score;
        }
    }

    static void Load()
    {
        _cash = PlayerPrefs.GetInt("cash", 1000);

        var v = PlayerPrefs.GetString("pervss", "10");
        // A one-time grant guarded by the "pervss" key. For a paid user with more than two
        // gameplays and a score of 50000, cash gains 160000 + 5000.
        if (v == "10")
        {
            if (GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS > 2)
            {
                if(GameSettings.IS_PAID_USER)
                    _cash += 160000;
                _cash += Score.score / 10;
            }
            PlayerPrefs.SetString("pervss", "11");
        }

        cash_loaded = true;
    }
}
