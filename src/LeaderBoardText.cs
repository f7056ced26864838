/*
 * Prints a leaderboard-related number as static text, with the same choices by `type` as the
 * recount variant. It also has a placeholder for `RECORD` and can hide itself for a zero deal
 * bonus. `OnEnable` runs the override of `Reset`, which fills in the text and star display and
 * then calls the base `Reset`.
 */
using UnityEngine;

public class LeaderBoardText : TextPrint
{
	public LeaderBoardTextType type;
	public Level level;

	public override void Reset()
	{
		switch (type) {
		case LeaderBoardTextType.SPECIFIED:
			SetText( LeaderBoards.Instance.TopScoreForLevel(level).ToString());
			GetComponent<Stars>().Setup(LeaderBoards.Instance.TopScoreStars(level));
			break;
		case LeaderBoardTextType.CURRENT:
			// A null level makes `LeaderBoards` use `LevelsManager.CurrentLevel`, so this follows
			// whichever level is active when enabled.
			SetText( LeaderBoards.Instance.TopScoreForLevel(null).ToString());
			GetComponent<Stars>().Setup(LeaderBoards.Instance.TopScoreStars(null));
			break;
		case LeaderBoardTextType.NEW:
			SetText(((int) GameplayScore.Value).ToString());
			GetComponent<Stars>().Setup(LeaderBoards.Instance.NewStars());
			break;
		case LeaderBoardTextType.DEAL:
			// The text is set even when the bonus is 0, then the object hides itself, so a zero
			// deal bonus is never shown.
			SetText(LeaderBoards.Instance.dealBonus.ToString("F0"));
			if (LeaderBoards.Instance.dealBonus == 0)
				HideSelf();
			break;
		case LeaderBoardTextType.RECORD:
			// `RECORD` always prints this fixed placeholder rather than a stored value.
			SetText("?????");
			break;
		case LeaderBoardTextType.FIRST_STAR:
			SetText(LevelsManager.CurrentLevel.stars[0].ToString("F0"));
			break;
		case LeaderBoardTextType.SECOND_STAR:
			SetText(LevelsManager.CurrentLevel.stars[1].ToString("F0"));
			break;
		case LeaderBoardTextType.THIRD_STAR:
			SetText(LevelsManager.CurrentLevel.stars[2].ToString("F0"));
			break;
		case LeaderBoardTextType.FIRST_REWARD :
			SetText(LevelsManager.CurrentLevel.revenue[0].ToString("F0"));
			break;
		case LeaderBoardTextType.SECOND_REWARD:
			SetText(LevelsManager.CurrentLevel.revenue[1].ToString("F0"));
			break;
		case LeaderBoardTextType.THIRD_REWARD:
			SetText(LevelsManager.CurrentLevel.revenue[2].ToString("F0"));
			break;

		}

		// Runs last, after this type's text and any `HideSelf` call have already been applied.
		base.Reset();
	}
	void OnEnable()
	{
		Reset();
	}
}
