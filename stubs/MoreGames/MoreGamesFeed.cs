// Stands in for the more-games feed behind MoreGamesController; a plain stand-in, no real service here: it returns one game, with a blank icon placeholder and a link.
using System;
using UnityEngine;

namespace MoreGames
{
    /// <summary>
    /// One game of the feed.
    /// </summary>
    public class MoreGamesEntry
    {
        public Texture2D icon;
        public string link;
    }

    public static class MoreGamesFeed
    {
        /// <summary>
        /// Answers at once: onDownloaded(true, the game).
        /// </summary>
        public static void Download(Action<bool, MoreGamesEntry> onDownloaded)
        {
            MoreGamesEntry game = new MoreGamesEntry();
            game.icon = new Texture2D(64, 64);
            game.link = "http://www.more-games.example";
            Debug.Log("More games: feed downloaded");
            if (onDownloaded != null)
            {
                onDownloaded(true, game);
            }
        }
    }
}
