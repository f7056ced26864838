using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

/// <summary>
/// The game's side of Facebook: log-in, the friends' scores (leaderboardsList, best first, and the
/// player's own in localPlayerStats), score and app posts, the fan page, and the screenshot post
/// of CaptureScreenLayout. A post logs in first when needed.
/// </summary>
public class FacebookController : SingletonBehaviour<FacebookController>
{
	public bool showDebug;

	public string applicationLink = "http://www.game-page.example";
	public string fanPageLink = "http://www.fan-page.example";

	/// <summary>
	/// Set by the layout before PostScreenshot; it gets the captured screen back.
	/// </summary>
	public CaptureScreenLayout captureScreenLayout;

	/// <summary>
	/// The friends' scores, without the player's own.
	/// </summary>
	public List<FacebookPlayerScore> leaderboardsList = new List<FacebookPlayerScore>();

	public FacebookPlayerScore localPlayerStats = new FacebookPlayerScore();

	public static event Action<bool> OnLogIn;
	public static event Action OnLeaderBoardsDownloaded;

	private Texture2D screenshot;
	private Action<bool> screenPostCallback;

	public void LogIn()
	{
		LogInThen(null);
	}

	/// <summary>
	/// Runs next with true at once when already logged in.
	/// </summary>
	private void LogInThen(Action<bool> next)
	{
		if (FB.IsLoggedIn)
		{
			if (next != null)
				next(true);
			return;
		}
		FB.Login(delegate(bool success)
		{
			if (success)
			{
				localPlayerStats.id = FB.UserId;
				localPlayerStats.name = FB.UserName;
			}
			if (showDebug)
				Debug.Log("Facebook log-in: " + success);
			if (OnLogIn != null)
				OnLogIn(success);
			if (next != null)
				next(success);
		});
	}

	/// <summary>
	/// The new total score after a round; nothing is sent while logged out.
	/// </summary>
	public void SubmitScore(int score)
	{
		if (!FB.IsLoggedIn)
			return;
		localPlayerStats.score = score;
		FB.SubmitScore(score, null);
	}

	/// <summary>
	/// Sends the current total score, then downloads the scores.
	/// </summary>
	public void ForceUpdateScoreWithLeaderboards()
	{
		if (!FB.IsLoggedIn)
			return;
		localPlayerStats.score = Score.score;
		FB.SubmitScore(localPlayerStats.score, delegate(bool success) { GetLeaderBoards(); });
	}

	/// <summary>
	/// Fills leaderboardsList and localPlayerStats, then calls OnLeaderBoardsDownloaded. The answer
	/// comes in a later frame, as from the network: FriendsPanel shows its loading panel after
	/// asking.
	/// </summary>
	public void GetLeaderBoards()
	{
		if (!FB.IsLoggedIn)
			return;
		StartCoroutine("DownloadLeaderBoards");
	}

	private IEnumerator DownloadLeaderBoards()
	{
		yield return null;
		FB.GetScores(OnScoresDownloaded);
	}

	private void OnScoresDownloaded(List<FBScore> scores)
	{
		leaderboardsList.Clear();
		foreach (FBScore entry in scores)
		{
			if (entry.userId == FB.UserId)
			{
				localPlayerStats.score = entry.score;
				continue;
			}
			FacebookPlayerScore friend = new FacebookPlayerScore();
			friend.id = entry.userId;
			friend.name = entry.userName;
			friend.score = entry.score;
			leaderboardsList.Add(friend);
		}
		leaderboardsList.Sort(delegate(FacebookPlayerScore a, FacebookPlayerScore b) { return b.score.CompareTo(a.score); });
		if (showDebug)
			Debug.Log("Facebook scores: " + leaderboardsList.Count + " friends");
		if (OnLeaderBoardsDownloaded != null)
			OnLeaderBoardsDownloaded();
	}

	public void DownloadPlayerPicture(string playerId, Action<Texture2D> callback)
	{
		FB.GetPicture(playerId, callback);
	}

	public void PostScore(Action<bool> callback)
	{
		LogInThen(delegate(bool success)
		{
			if (!success)
			{
				Result(callback, false);
				return;
			}
			FB.Feed(applicationLink, "My drift score: " + Score.score + " points. Can you beat it?", delegate(bool posted) { Result(callback, posted); });
		});
	}

	/// <summary>
	/// callback may be null (the dev panel).
	/// </summary>
	public void ShareApplication(Action<bool> callback)
	{
		LogInThen(delegate(bool success)
		{
			if (!success)
			{
				Result(callback, false);
				return;
			}
			FB.Feed(applicationLink, "Come drifting with me!", delegate(bool posted) { Result(callback, posted); });
		});
	}

	/// <summary>
	/// Opens the fan page, where the player likes it.
	/// </summary>
	public void LikeFanPage(Action<bool> callback)
	{
		Application.OpenURL(fanPageLink);
		Result(callback, true);
	}

	/// <summary>
	/// Captures the screen at the end of this frame and hands it to captureScreenLayout, which asks
	/// for a caption; FinishScreenPost posts it and CancelScreenPost drops it. callback gets the
	/// post's result.
	/// </summary>
	public void PostScreenshot(Action<bool> callback)
	{
		screenPostCallback = callback;
		LogInThen(delegate(bool success)
		{
			if (!success)
			{
				EndScreenPost(false);
				return;
			}
			StartCoroutine("CaptureScreen");
		});
	}

	public void FinishScreenPost(string message)
	{
		if (screenshot == null)
		{
			EndScreenPost(false);
			return;
		}
		FB.PostPhoto(screenshot, message, EndScreenPost);
	}

	public void CancelScreenPost()
	{
		if (showDebug)
			Debug.Log("Facebook screenshot post cancelled");
		screenshot = null;
		screenPostCallback = null;
	}

	private IEnumerator CaptureScreen()
	{
		// After rendering, so the frame is complete and the layout's window, hidden this frame, is
		// not on it.
		yield return new WaitForEndOfFrame();
		screenshot = new Texture2D(Screen.width, Screen.height);
		screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenshot.Apply();
		if (captureScreenLayout != null)
			captureScreenLayout.OnScreenCaptured(screenshot);
	}

	private void EndScreenPost(bool result)
	{
		Action<bool> callback = screenPostCallback;
		screenPostCallback = null;
		screenshot = null;
		Result(callback, result);
	}

	private static void Result(Action<bool> callback, bool result)
	{
		if (callback != null)
			callback(result);
	}
}
