/*
 * Each frame, writes one live value chosen by type into a TextMesh: drift or spin score, time
 * shift, or tire condition as a percentage. With a Stars widget it also awards 1 to 3 stars
 * against the current level's thresholds, reset to 0 on each enable.
 */
using UnityEngine;

public class GameplayScoreText : MonoBehaviour 
{
    TextMesh text;
    public Stars stars;
    public GameplayScoreTextType type;

    int starsSet = 0;
	// Use this for initialization
	void Start () {
                    
	}

	
	void OnEnable () 
    {
        if (GetComponent<TextMesh>() != null)
        text = GetComponent<TextMesh>();
        starsSet = 0;
        if (stars)
        {
            stars.Setup(0);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (type == GameplayScoreTextType.DRIFT)
        text.text = ((int)GameplayScore.driftScore).ToString();

        if (type == GameplayScoreTextType.SPIN)
        text.text = (GameplayScore.spinScore).ToString("F0");

        if (type == GameplayScoreTextType.TIMESHIFT)
        text.text = (TimeControler.timeShift).ToString("F0");

        if (type == GameplayScoreTextType.TIRES)
        text.text = (SingletonBehaviour<TiresManager>.Instance.tiresCondition * 100f).ToString("F0") + "%";

        // Thresholds are checked from the highest down, and starsSet makes Setup run only when the
        // count changes: with thresholds 100, 200 and 300, a drift score of 250 sets 2 stars once,
        // and below 100 the stars stay at 0.
        if (stars)
        {
            if(GameplayScore.driftScore >= LevelsManager.CurrentLevel.stars[2])
            {
                if (starsSet != 3)
                {
                    starsSet = 3;
                    stars.Setup(3);
                }
            }else if(GameplayScore.driftScore >= LevelsManager.CurrentLevel.stars[1])
            {
                if (starsSet != 2)
                {
                    starsSet = 2;
                    stars.Setup(2);
                }
            }else if(GameplayScore.driftScore >= LevelsManager.CurrentLevel.stars[0])
            {
                if (starsSet != 1)
                {
                    starsSet = 1;
                    stars.Setup(1);
                }
            }
        }
      
	}
}
