using UnityEngine;
using MoreGames;

/// <summary>
/// The more-games feed: at start it downloads the game to promote, its icon and its link, and tells
/// MoreGamesDownloaded whether that worked.
/// </summary>
public class MoreGamesController : MonoBehaviour
{
	public delegate void MoreGamesDownloadedHandler(bool success);

	public static MoreGamesController instance;

	public static event MoreGamesDownloadedHandler MoreGamesDownloaded;

	public Texture gameIcon;
	public string link = string.Empty;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// In Start, so the buttons have subscribed in their Awake.
	/// </summary>
	void Start()
	{
		MoreGamesFeed.Download(OnDownloaded);
	}

	private void OnDownloaded(bool success, MoreGamesEntry game)
	{
		if (success && game != null)
		{
			gameIcon = game.icon;
			link = game.link;
		}
		if (MoreGamesDownloaded != null)
		{
			MoreGamesDownloaded(success && game != null);
		}
	}
}
