/*
 * Shows an animated count-up of a number chosen by `type`, and for the score types also sets the
 * star display. Each time the object is enabled it picks a target value, hands it to the sibling
 * `RecountText` as its goal and restarts the count.
 */
using UnityEngine;

public class LeaderBoardRecountText : MonoBehaviour {

	public LeaderBoardTextType type;
	public Level level;
	void SetValue(int value)
	{
		// The goal must be assigned before `Run` so the count heads toward the new value.
		GetComponent<RecountText>().goal = value;
		GetComponent<RecountText>().Run();
	}
	void Reset()
	{
		switch (type) {
		case LeaderBoardTextType.SPECIFIED:
			SetValue( LeaderBoards.Instance.TopScoreForLevel(level));
			GetComponent<Stars>().Setup(LeaderBoards.Instance.TopScoreStars(level));
			break;
		case LeaderBoardTextType.CURRENT:
			// Passing null makes `LeaderBoards` fall back to `LevelsManager.CurrentLevel`.
			SetValue( LeaderBoards.Instance.TopScoreForLevel(null));
			GetComponent<Stars>().Setup(LeaderBoards.Instance.TopScoreStars(null));
			break;
		case LeaderBoardTextType.NEW:
			// Shows the score of the run just finished, truncated to an int.
			SetValue((int) GameplayScore.Value);
			GetComponent<Stars>().Setup(LeaderBoards.Instance.NewStars());
			break;
		case LeaderBoardTextType.DEAL:
			SetValue(LeaderBoards.Instance.dealBonus);
			break;
		case LeaderBoardTextType.FIRST_STAR:
			SetValue(LevelsManager.CurrentLevel.stars[0]);
			break;
		case LeaderBoardTextType.SECOND_STAR:
			SetValue(LevelsManager.CurrentLevel.stars[1]);
			break;
		case LeaderBoardTextType.THIRD_STAR:
			SetValue(LevelsManager.CurrentLevel.stars[2]);
			break;
		case LeaderBoardTextType.FIRST_REWARD :
			SetValue(LevelsManager.CurrentLevel.revenue[0]);
			break;
		case LeaderBoardTextType.SECOND_REWARD:
			SetValue(LevelsManager.CurrentLevel.revenue[1]);
			break;
		case LeaderBoardTextType.THIRD_REWARD:
			SetValue(LevelsManager.CurrentLevel.revenue[2]);
			// Types with no case here, such as `RECORD`, leave the counter untouched.
			break;

		} 
	}

    void OnEnable()
    {
		Reset();
    }
}
