/*
 * Level button that broadcasts its level through the static OnChooseLevelAction when touched,
 * provided the level is available. Every enabled instance listens, so only the button holding the
 * chosen level marks its border. SetUp, run on each enable, shows the number, lock and leaderboard
 * state.
 */
using Stuff;
using System;
using UnityEngine;

public class ChooseLevel : MonoBehaviour, IDelegateForButton
{
    public TextPrint textPrint;

    public Border border;

    public Level level;

    public ChooseLevelType type = ChooseLevelType.NEXT;

    public static Action<Level> OnChooseLevelAction;

    public GameObject wip;

    public GameObject locker;

    public TextMesh number;

    public LeaderBoardText leaderBoardText;

    private void OnChooseLevel(Level chosenLevel)
    {
        if (chosenLevel == this.level)
        {
            this.border.marked = true;
        }
        else
        {
            this.border.marked = false;
        }
        this.border.SetBorder();
    }

    private void OnDisable()
    {
        ChooseLevel.OnChooseLevelAction -= new Action<Level>(this.OnChooseLevel);
    }

    private void OnEnable()
    {
        ChooseLevel.OnChooseLevelAction += new Action<Level>(this.OnChooseLevel);
        this.SetUp();
    }

    public void OnTouch()
    {
        if (!this.level.Available)
        {
            return;
        }
        ChooseLevel.OnChooseLevelAction(this.level);
    }

    public void SetUp()
    {
        // In the season flagged as last, the button shows only the work-in-progress marker,
        // whatever its level.
        if (LevelsManager.CurrentSeason.IsLast)
        {
            this.number.text = string.Empty;
            this.locker.SetActive(false);
            this.number.gameObject.SetActive(false);
            this.leaderBoardText.gameObject.SetActive(false);
            this.wip.SetActive(true);
            return;
        }
        if (this.level == null)
        {
            return;
        }
        this.wip.SetActive(false);
        // Level ids start at 0, so id 0 is displayed as "1".
        this.number.text = (this.level.id + 1).ToString();
        this.locker.SetActive(!this.level.Available);
        this.number.gameObject.SetActive(this.level.Available);
        this.leaderBoardText.level = this.level;
        // Leaderboard text appears only for an available level in TIME_ATACK mode.
        if (!this.level.Available || SingletonBehaviour<GameplayManager>.Instance.type != GameplayManager.GameplayMode.TIME_ATACK)
        {
            this.leaderBoardText.gameObject.SetActive(false);
            return;
        }
        this.leaderBoardText.gameObject.SetActive(true);
    }
}
