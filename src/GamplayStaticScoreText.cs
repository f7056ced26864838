/*
 * Summary text that starts hidden and subscribes to EventDispatcherMainMenu's Show and Hide; in
 * OnShow it writes the session's final drift or spin score, or the earned cash, rounded to whole
 * numbers.
 */
using UnityEngine;

public class GamplayStaticScoreText : MenuObjectListener
{
    public GameplayScoreTextType type;
    public GameObject icon;
    // Use this for initialization
    void Awake()
    {
        gameObject.SetActive(false);
        GetIdFromCamera();
        
        EventDispatcherMainMenu.Show += Show;
        EventDispatcherMainMenu.Hide += Hide;
    }

    void ShowCash()
    {
        GetComponent<TextMesh>().text = SingletonBehaviour<LeaderBoards>.Instance.ernedCash.ToString("F0");
    }

    public override void OnShow()
    {
        if (type == GameplayScoreTextType.DRIFT)
            GetComponent<TextMesh>().text = (GameplayScore.driftScore).ToString("F0");

        if (type == GameplayScoreTextType.SPIN)
            GetComponent<TextMesh>().text = (GameplayScore.spinScore).ToString("F0");
        if (type == GameplayScoreTextType.CASH)
        {
            ShowCash();
        }
        
    }
}
