/*
 * Shows Score.score each time this object is enabled, caching the TextMesh.
 */
using UnityEngine;

public class TotalScoreText : MonoBehaviour {

private TextMesh textMesh; 
void OnEnable () {

			if(textMesh == null) textMesh = GetComponent<TextMesh>();

			textMesh.text = Score.score.ToString();

}
}
