/*
 * Tracks Game Center state: a persisted don't-authenticate flag restored in Awake, and a
 * leaderboard map read through an indexer; Start then refreshes leaderboard data.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCenterController : SingletonBehaviour<GameCenterController>
{
	public bool showDebug;
	
	private bool allowAuthentication;
	private bool loggedIn;
	private bool authenticating;
	

	private bool _dontAuthenticateOnStart;
	private bool userTriedToAuthenticate;

	private Dictionary<string, string> innerLeaderboards = new Dictionary<string, string>();

	/// <summary>
	/// The setter also stores the flag in PlayerPrefs as 1 or 0, so it survives restarts.
	/// </summary>
	bool dontAuthenticateOnStart {
		get {
			return _dontAuthenticateOnStart;
		}
		set {
			_dontAuthenticateOnStart = value;
			PlayerPrefs.SetInt("GameCenterDontAuthenticate", value ? 1 : 0);
		}
	}

	/// <summary>
	/// Maps the enum through the configuration table, then uses that key here; a key absent from
	/// innerLeaderboards throws KeyNotFoundException.
	/// </summary>
	public string this[PluginsConfiguration.Leaderboards leaderboard] {
		get {
			return innerLeaderboards[PluginsConfiguration.gameCenterLeaderboards[leaderboard]];
		}
	}

	void Awake()
	{
		// Writes the backing field directly, so loading never writes back to PlayerPrefs.
		_dontAuthenticateOnStart = PlayerPrefs.GetInt("GameCenterDontAuthenticate", 0) == 1;
	}

	void Start()
	{
		RefrashLeaderBoardsData();
	}

	public void Authenticate()
	{
	}

	public void SaveLeadboard(PluginsConfiguration.Leaderboards leaderboard, int score)
	{
	}

	public void ShowLeaderboards()
	{
	}

	public void UnlockAchievement(PluginsConfiguration.Achievements achievement)
	{		
	}

	public void ShowAchievements()
	{
	}

	public void RefrashLeaderBoardsData()
	{

	}



}
