/*
 * Each enable shows either the old-scores notice or both score panels, depending on
 * OldLeaderboards.haveOldScores and a view counter kept in PlayerPrefs.
 */
using UnityEngine;

public class OldNewScoresSwitcher : MonoBehaviour {
    public GameObject OldScoresInfo;
    public GameObject Scores0;
    public GameObject Scores1;
    void OnEnable() {
        bool showOld = OldLeaderboards.haveOldScores;
        int old_new_scores_showed = PlayerPrefs.GetInt("oldnewscoreshowed", 0);
        PlayerPrefs.SetInt("oldnewscoreshowed", old_new_scores_showed + 1);
        // The counter is read before it is increased, so the notice can appear on at most the
        // first six enables.
        if (old_new_scores_showed > 5)
        {
            showOld = false;
        }
        if (showOld)
        {
            OldScoresInfo.SetActive(true);
            Scores0.SetActive(false);
            Scores1.SetActive(false);
        }
        else
        {
            OldScoresInfo.SetActive(false);
            Scores0.SetActive(true);
            Scores1.SetActive(true);
        }
	}
}
