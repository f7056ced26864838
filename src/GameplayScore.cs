/*
 * Keeps the session's spin and drift scores in static fields; Reset clears them and Value sums
 * them. While gameplay runs, Update adds spin and drift points scaled by frame time.
 * DriftBurnerScore and ParkingDrift add one-off awards and show them on two alerts. Nothing is
 * scored in free-ride mode.
 */
using UnityEngine;

public class GameplayScore : SingletonBehaviour<GameplayScore>
{
    public static float spinScore = 0;
    public static float driftScore = 0;

    public Allert allert0;
    public Allert allert1;

    public static float Value
    {
        get
        {
            return spinScore + driftScore;
        }
    }


    public static float earnedCash
    {
        get
        {
            return 0;
        }
    }

    public void DriftBurnerScore(float level, int bonus)
    {
        if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
        {
            return;
        }
        // Example: drift point 2, level 3 and bonus 50 add 2*5*3 + 50 = 80, and the alert shows 30
        // and +50.
        driftScore += DriftOutput.currentDriftPoint * 5 * level + bonus;
        allert0.SetText((DriftOutput.currentDriftPoint * 5 * level).ToString("F0"), bonus > 0 ? "+" + bonus.ToString() : string.Empty);
        allert0.RunAnimate();
    }

    public void ParkingDrift(float precision, float drift)
    {
        if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
        {
            return;
        }
        // Precision 0.8 and drift 100 add 80 and show 80% and *100.
        driftScore += drift * precision;
        allert1.SetText((precision * 100).ToString("F0") + "%", "*" + drift.ToString("F0"));
        allert1.RunAnimate();
    }

    public static void Reset()
    {
        spinScore = 0;
        driftScore = 0;
    }

    void Update()
    {
        if (SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.FREE_RIDE)
        {
            return;
        }

        if (!SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
        {
            return;
        }
        if (DriftOutput.currentSpinPoint > 0.33f)
        {
            spinScore += Time.deltaTime * DriftOutput.currentSpinPoint;
        }

        if (DriftOutput.currentDriftPoint > 0.33f)
        {
            driftScore += Time.deltaTime * DriftOutput.currentDriftPoint;
        }
    }

}
