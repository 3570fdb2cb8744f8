/*
 * Lazily creates one Leaderboard, holds leaderboard ids for the endless, warfog and hiarea modes
 * as string fields, and forwards a score with a chosen id to
 * KTGameCenter.SharedCenter().SubmitScore.
 */
using UnityEngine;

/// <summary>Reports scores to the platform leaderboards.</summary>
public class Leaderboard : MonoBehaviour
{
    private static Leaderboard _instance;

    public static Leaderboard instance
    {
        get
        {
            if (_instance == null)
            {
                // The object is created on first access only, and DontDestroyOnLoad then keeps it
                // across scene loads.
                GameObject g = new GameObject("Leaderboard");
                _instance = g.AddComponent<Leaderboard>();
                DontDestroyOnLoad(g);
            }
            return _instance;
        }
    }

    public string endless_bestkill = "best_kill";
    public string endless_hilevel = "Highest_Level";
    public string warfog_bestkill = "best_kill1";
    public string warfog_hilevel = "Highest_Level1";
    public string warfog_survival = "Survival_Time";
    public string hiarea_bestkill = "best_kill2";
    public string hiarea_hilevel = "Highest_Level2";

    public void reportScore(int score, string leaderboardId)
    {
        KTGameCenter.SharedCenter().SubmitScore(score, leaderboardId);
    }
}
