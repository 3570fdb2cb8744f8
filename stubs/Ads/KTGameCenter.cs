// Stand-in for the KTGameCenter iOS Game Center plugin (not the real plugin): no network. The player
// counts as signed in; SubmitScore keeps the best score per leaderboard, and FetchMyScore answers
// through GCMyScoreFetched a couple of frames later with the kept score (0 when none).
using System;
using System.Collections.Generic;
using UnityEngine;

public class KTGameCenter
{
    static KTGameCenter shared;
    static KTGameCenter() { EngineHost.OnReset += () => shared = null; }

    public static KTGameCenter SharedCenter() { return shared ?? (shared = new KTGameCenter()); }

    /// <summary>Stand-in state: the best score submitted per leaderboard id.</summary>
    public readonly Dictionary<string, int> Scores = new Dictionary<string, int>();

    public event Action<string, int, string> GCMyScoreFetched;

    public bool IsGameCenterAuthenticated() { return true; }

    public void FetchMyScore(string leaderboardId)
    {
        AdStandIn.Later(() =>
        {
            int score;
            Scores.TryGetValue(leaderboardId, out score);
            if (GCMyScoreFetched != null) GCMyScoreFetched(leaderboardId, score, null);
        });
    }

    public void SubmitScore(int score, string leaderboardId)
    {
        int best;
        if (!Scores.TryGetValue(leaderboardId, out best) || score > best) Scores[leaderboardId] = score;
        Debug.Log("GameCenter score " + leaderboardId + " = " + score);
    }
}
