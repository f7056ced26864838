/// <summary>
/// A player of the Facebook scores list: id, name and score.
/// </summary>
public class FacebookPlayerScore
{
	public string id = string.Empty;
	public string name = string.Empty;
	public int score;
}
