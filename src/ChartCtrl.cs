using System.Linq;
using Entitas;
using UnityEngine;

/// <summary>
/// In-match leaderboard: ranks the tanks by score every frame, keeps the player's rank and
/// kills, and gives the top three their crowns while crowns are shown.
/// </summary>
public class ChartCtrl : MonoBehaviour
{
    /// <summary>The player's rank, 1 = first.</summary>
    public static int MyRanking;
    /// <summary>The player's kills this round (its score).</summary>
    public static int MyKillCount;

    bool isShowCrown = true;
    IGroup<GameEntity> tanks;

    void Start()
    {
        MyRanking = 0;
        MyKillCount = 0;
        tanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Score));
    }

    void Update()
    {
        // On equal scores the other tanks rank ahead of the player, as GameOverSystem ranks them.
        GameEntity[] ranked = tanks.GetEntities().OrderByDescending(e => e.score.score + (e.iD.ID == MyInfoData.ID ? 0 : 0.5f)).ToArray();
        for (int i = 0; i < ranked.Length; i++)
        {
            if (ranked[i].iD.ID == MyInfoData.ID)
            {
                MyRanking = i + 1;
                MyKillCount = ranked[i].score.score;
            }
            int crown = isShowCrown && i < 3 ? i + 1 : 0;
            if (ranked[i].hasCrownState ? ranked[i].crownState.value != crown : crown != 0)
            {
                ranked[i].ReplaceCrownState(crown);
            }
        }
    }

    public void SetIsShowCrown(bool isShow)
    {
        isShowCrown = isShow;
    }
}
