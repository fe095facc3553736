// Stand-in for the Game Center plug-in (not the service): reportScore keeps and prints each score
// by leaderboard; showLeaderBoards prints what it holds.
using System;
using System.Collections.Generic;

public static class GameCenterManager
{
    static readonly Dictionary<string, List<int>> boards = new Dictionary<string, List<int>>();

    public static void reportScore(int score, string leaderboardId)
    {
        if (!boards.ContainsKey(leaderboardId)) boards[leaderboardId] = new List<int>();
        boards[leaderboardId].Add(score);
        Console.WriteLine("[GameCenter] reportScore " + score + " to " + leaderboardId);
    }

    public static void showLeaderBoards()
    {
        Console.WriteLine("[GameCenter] leaderboards:" + (boards.Count == 0 ? " none" : ""));
        foreach (var board in boards)
            Console.WriteLine("[GameCenter]   " + board.Key + ": " + string.Join(", ", board.Value));
    }
}
