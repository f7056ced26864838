// Stands in for the Facebook SDK (the static FB API) behind FacebookController; a plain stand-in, no real service here: the log-in succeeds on this machine, and scores and posts are kept in memory for this run.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
    /// <summary>
    /// A score of the app's scores list: who and how many points.
    /// </summary>
    public class FBScore
    {
        public string userId;
        public string userName;
        public int score;
    }

    /// <summary>
    /// One local user and nobody else: the scores list holds only what this user submitted, so
    /// there are no friends' scores.
    /// </summary>
    public static class FB
    {
        const string localUserId = "local_user";
        const string localUserName = "Player";

        static bool loggedIn;
        static readonly Dictionary<string, FBScore> scores = new Dictionary<string, FBScore>();
        static readonly List<string> posts = new List<string>();

        public static bool IsLoggedIn
        {
            get { return loggedIn; }
        }

        /// <summary>
        /// Empty until logged in.
        /// </summary>
        public static string UserId
        {
            get { return loggedIn ? localUserId : string.Empty; }
        }

        public static string UserName
        {
            get { return loggedIn ? localUserName : string.Empty; }
        }

        public static void Login(Action<bool> onResult)
        {
            loggedIn = true;
            Debug.Log("Facebook: logged in as " + localUserName);
            if (onResult != null)
            {
                onResult(true);
            }
        }

        /// <summary>
        /// Replaces the user's score; refused when not logged in.
        /// </summary>
        public static void SubmitScore(int score, Action<bool> onResult)
        {
            bool ok = loggedIn;
            if (ok)
            {
                FBScore entry = new FBScore();
                entry.userId = localUserId;
                entry.userName = localUserName;
                entry.score = score;
                scores[localUserId] = entry;
                Debug.Log("Facebook: score " + score + " submitted");
            }
            if (onResult != null)
            {
                onResult(ok);
            }
        }

        /// <summary>
        /// The scores of the user and friends; empty when not logged in.
        /// </summary>
        public static void GetScores(Action<List<FBScore>> onResult)
        {
            List<FBScore> list = new List<FBScore>();
            if (loggedIn)
            {
                list.AddRange(scores.Values);
            }
            if (onResult != null)
            {
                onResult(list);
            }
        }

        /// <summary>
        /// A post on the user's wall; refused when not logged in.
        /// </summary>
        public static void Feed(string link, string message, Action<bool> onResult)
        {
            Post("Facebook: posted \"" + message + "\" with " + link, onResult);
        }

        public static void PostPhoto(Texture2D photo, string caption, Action<bool> onResult)
        {
            Post("Facebook: posted a photo with the caption \"" + caption + "\"", onResult);
        }

        /// <summary>
        /// A blank placeholder for any user's picture.
        /// </summary>
        public static void GetPicture(string userId, Action<Texture2D> onResult)
        {
            if (onResult != null)
            {
                onResult(new Texture2D(50, 50));
            }
        }

        static void Post(string post, Action<bool> onResult)
        {
            bool ok = loggedIn;
            if (ok)
            {
                posts.Add(post);
                Debug.Log(post);
            }
            if (onResult != null)
            {
                onResult(ok);
            }
        }
    }
}
