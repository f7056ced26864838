/*
 * Counts rewarded videos in PlayerPrefs and grants 2000 cash when the count reaches five, then
 * resets it. It shows a progress bar and a line of remaining-videos text, and an info button whose
 * visibility follows whether earning is enabled.
 */
using UnityEngine;

public class ExtraBonusesForVideo : SingletonBehaviour<ExtraBonusesForVideo> {
    public ButtonWithDelegate showInfoButton;
    public TextMesh info;
    public GameObject progress_bar;
    private int watched_videos {
        set { PlayerPrefs.SetInt("watched_vids", value); }
        get { return PlayerPrefs.GetInt("watched_vids", 0); }
    }

    private bool earning_enabled{
        get{
            // Counts 1 to 3 always allow earning. A count of 0 or 4 needs more than 4 sessions and
            // more than 40 gameplays.
            bool earn = watched_videos > 0 && watched_videos < 4;
            return earn ||(GameSettings.NUMBER_OF_SESSIONS > 4 && GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS > 40);
            }
    }

    public void VideoWatched() {
       
        if(earning_enabled){
            watched_videos ++;
        }
        // Only an increment from 4 can reach 5, so this fires just after the fifth counted video.
        if (watched_videos == 5) {
            Score.cash+= 2000;
            watched_videos = 0;
        }
        // Calling OnEnable refreshes the button visibility and the progress display after the
        // count changes.
        OnEnable();
    }

    void OnEnable() {
        showInfoButton.gameObject.SetActive(earning_enabled);
        UpdateProgressBar();
        info.gameObject.SetActive(true);
    }
    
    void Start() {
        showInfoButton.OnTouchAction+= ShowInfo;
    }

    void ShowInfo() {
        info.gameObject.SetActive(!info.gameObject.activeSelf);
    }
    void UpdateProgressBar() {
        // The bar's depth is count / 5 times the full length. For example, 2 videos give 0.4 ×
        // 0.8205865, which is about 0.328.
        progress_bar.transform.localScale = new Vector3(0.5f,1,Mathf.Lerp(0,1, watched_videos / 5f)* 0.8205865f);
        if (watched_videos == 0) {
            info.text = "5 times";
        }
        if (watched_videos == 1) {
            info.text = "4 times";
        }
        if (watched_videos == 2) {
            info.text = "3 times";
        }
        if (watched_videos == 3) {
            info.text = "2 times";
        }
        if (watched_videos == 4) {
            info.text = "one more time";
        }
    }
	
}
