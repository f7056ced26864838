/*
 * Loads OldLeaderboards at Start; without old scores it hides ToHideButton and stops. Otherwise it
 * writes each season's total into seasonsTextMeshes in order, plus the overall total.
 */
using UnityEngine;
using System.Collections.Generic;

public class OldScoreMenu : MonoBehaviour {
    public List<TextMesh> seasonsTextMeshes;
    public TextMesh totalScore;

    public GameObject ToHideButton;
	void Start () {
        OldLeaderboards.Inicialize();
        if (!OldLeaderboards.haveOldScores)
        {
            ToHideButton.SetActive(false);
            return;
        }
        // The gap between the first two meshes sets the spacing, so at least two meshes are
        // needed, and the rest are placed at equal steps from the first.
        Vector3 dist = seasonsTextMeshes[1].transform.localPosition - seasonsTextMeshes[0].transform.localPosition;
        Vector3 currentPos = seasonsTextMeshes[0].transform.localPosition;

        int i = 0;
        foreach (TextMesh tMesh in seasonsTextMeshes)
        {
            tMesh.text = OldLeaderboards.TotalScoresForSeasons[i].ToString();
            tMesh.transform.localPosition = currentPos;
            currentPos += dist;
            ++i;
        }
        totalScore.text = OldLeaderboards.TotalScore.ToString();
	}
	
}
