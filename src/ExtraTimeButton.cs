/*
 * Uses up the extra time and hides the button once none remains.
 */
using UnityEngine;

public class ExtraTimeButton : MenuButton {
    public override void OnTouch() {
        TimeControler.ConsumeExtraTime();
        if (!TimeControler.extra_time) {
            gameObject.SetActive(false);
        }
    }
}
