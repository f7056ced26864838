// Stands in for Google Play games services (leaderboards and achievements); a plain stand-in, no real service here: what is submitted is kept in memory for this run.
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    /// <summary>
    /// The player is signed in on this machine. A board keeps the best score submitted to it, and
    /// its world score is that best; achievements stay unlocked for the run.
    /// </summary>
    public static class PlayGamesService
    {
        static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        static readonly List<string> unlocked = new List<string>();

        public static void SubmitScore(string leaderboardId, long score)
        {
            long best;
            if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
            {
                bestScores[leaderboardId] = score;
            }
            Debug.Log("Play games: score " + score + " submitted to " + leaderboardId);
        }

        /// <summary>
        /// The top score of the board, false when nothing was submitted to it.
        /// </summary>
        public static bool TryGetTopScore(string leaderboardId, out long score)
        {
            return bestScores.TryGetValue(leaderboardId, out score);
        }

        public static void UnlockAchievement(string achievementId)
        {
            if (unlocked.Contains(achievementId))
            {
                Debug.Log("Play games: achievement " + achievementId + " reported again");
                return;
            }
            unlocked.Add(achievementId);
            Debug.Log("Play games: achievement " + achievementId + " unlocked");
        }

        /// <summary>
        /// The leaderboards screen: each board with its top score.
        /// </summary>
        public static void ShowLeaderboardsUI()
        {
            Debug.Log("Play games: leaderboards (" + bestScores.Count + ")");
            foreach (KeyValuePair<string, long> board in bestScores)
            {
                Debug.Log("  " + board.Key + ": " + board.Value);
            }
        }

        /// <summary>
        /// The achievements screen: the unlocked ones in the order they were unlocked.
        /// </summary>
        public static void ShowAchievementsUI()
        {
            Debug.Log("Play games: achievements unlocked (" + unlocked.Count + ")");
            foreach (string achievement in unlocked)
            {
                Debug.Log("  " + achievement);
            }
        }
    }
}
