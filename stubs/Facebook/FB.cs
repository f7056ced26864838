// Stands in for the Facebook SDK (the static FB API) behind FacebookController; a plain stand-in, no real service here: the log-in succeeds on this machine, posts are kept in memory for this run, and the server's score store is a small working replacement, the file facebook.scores in the current folder.
using System;
using System.Collections.Generic;
using System.IO;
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
    /// One local user; the score store, facebook.scores, holds a user a line (id, name and score,
    /// separated by tabs), and every other user in it is the local user's friend.
    /// </summary>
    public static class FB
    {
        const string localUserId = "local_user";
        const string localUserName = "Player";
        const string scoresFile = "facebook.scores";

        static bool loggedIn;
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
        /// Replaces the user's score in the store; refused when not logged in.
        /// </summary>
        public static void SubmitScore(int score, Action<bool> onResult)
        {
            bool ok = loggedIn;
            if (ok)
            {
                List<string> lines = new List<string>();
                foreach (FBScore entry in ReadScores())
                {
                    if (entry.userId != localUserId)
                    {
                        lines.Add(entry.userId + "\t" + entry.userName + "\t" + entry.score);
                    }
                }
                lines.Add(localUserId + "\t" + localUserName + "\t" + score);
                File.WriteAllLines(scoresFile, lines);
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
            List<FBScore> list = loggedIn ? ReadScores() : new List<FBScore>();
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

        /// <summary>
        /// Every well-formed line of the store; none before the first score is stored.
        /// </summary>
        static List<FBScore> ReadScores()
        {
            List<FBScore> list = new List<FBScore>();
            if (!File.Exists(scoresFile))
            {
                return list;
            }
            foreach (string line in File.ReadAllLines(scoresFile))
            {
                string[] fields = line.Split('\t');
                int score;
                if (fields.Length == 3 && int.TryParse(fields[2], out score))
                {
                    FBScore entry = new FBScore();
                    entry.userId = fields[0];
                    entry.userName = fields[1];
                    entry.score = score;
                    list.Add(entry);
                }
            }
            return list;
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
