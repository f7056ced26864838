/*
 * Shows the total score when the main-menu Update event carries id 111.
 */
using UnityEngine;

public class ScoreText : MonoBehaviour 
{
    private TextMesh text;
    private int  id = (int)EventMainMenuId.SCORE;
    void Awake() 
    {
        text = GetComponent<TextMesh>();
        EventDispatcherMainMenu.Update += UpdateText;
    }

    void OnDestroy()
    {
        EventDispatcherMainMenu.Update -= UpdateText;
    }

    void UpdateText(int _id)
    {
        if (_id == id)
            text.text = Score.score.ToString();
    }

    void Update() 
    {
    
    }
}
