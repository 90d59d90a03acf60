/*
 * Starts ContentServer on the port GameTest aims the game's HTTP proxy at, then checks the lobby's
 * more-games list: three entries with addresses, loaded icons, and taps and a drag opening each
 * entry's store page. finally stops the server even when an assert fails.
 */
using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class MoreGamesTests : GameTest
{
    const string Store = "OpenURL https://play.google.com/store/apps/details?id=com.example.";

    [Fact]
    public void GameListComesFromTheContentServerScrollsAndOpensARowsAddress()
    {
        TcpListener server = ContentServer.Start(ContentServer.Port, Path.Combine(AppContext.BaseDirectory, "files"));
        try
        {
            // Emptied so that the three games must come from the server.
            MoreGameProcessor.game_list = new GameInfo[0];
            Lobby();
            Host.Tap(Find("buy_game"));
            Host.Play(0.3f);
            GameInfo[] games = MoreGameProcessor.game_list;
            Assert.Equal(3, games.Length);
            // Substring(8) drops the "OpenURL " prefix, leaving the bare address.
            Assert.Equal(Store.Substring(8) + "second", games[1].Url);
            for (int i = 0; i < 200 && Array.Exists(games, g => g.Icon == null); i++) Host.Play(0.05f, wallClock: true);
            Assert.All(games, g => Assert.NotNull(g.Icon));
            // Right of the lobby's buttons, so that only the list takes the tap.
            var rightSide = new Vector2(Screen.width - 30, Screen.height - 80);
            Host.Tap(rightSide);
            Assert.True(Logged(Store + "first"));
            // The upper part of the second row, 120 below the first, opens the second game.
            Host.Tap(new Vector2(Screen.width - 30, Screen.height - 200));
            Assert.True(Logged(Store + "second"));
            // Dragging up 240, two rows of 120, brings the third row to the first row's spot.
            Host.Drag(new Vector2(400, 100), new Vector2(400, 340));
            Host.Tap(rightSide);
            Assert.True(Logged(Store + "third"));
        }
        finally
        {
            server.Stop();
        }
    }
}
