/*
 * Touching sets TimeControler.timeShift to zero.
 */
using UnityEngine;

public class EatTime : MenuButton {
    public override void OnTouch() {
        TimeControler.timeShift = 0.0f;
    }
}
