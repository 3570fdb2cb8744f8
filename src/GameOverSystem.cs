/*
 * Ends the match for the local player. Each collected GameOver entity carries the killer's name,
 * score and level. For each one, the system hides the in-game canvas, computes the player's
 * placing for the current game mode, shows the game-over UI with a coin reward, and marks the
 * entity for destruction. The tanks group supplies the live tanks for the placing counts, and the
 * dictionaries and counters are reset on each call.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;
using PathologicalGames;

public class GameOverSystem : ReactiveSystem<GameEntity> {
    IGroup<GameEntity> tanks;

    private Dictionary<int, float> rankDic;
    private Dictionary<int, float> _rankDic;
    private int rank;
    private int index;

    public GameOverSystem(Contexts ctx)
        : base(ctx.game)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
    }


    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            GameCanvasGroupCtrl.instance.Hide();

            // Modes other than the three listed leave the placing at 0.
            int _myIndex = 0;
            if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
            {
                // The MidLevel placing is survivors plus one, so with 4 tanks still alive the
                // player is shown 5th.
                _myIndex = getMyIndex() + 1;
            }
            else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
            {
                _myIndex = getMyRank();
            }
            else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.LowLevel)
            {
                _myIndex = ChartCtrl.MyRanking;
            }

            GameOverUIController.ShowGameOverUI(e.score.score, e.level.Level, 0, getCoin(e.score.score, e.level.Level), e.name.name, _myIndex);
            e.isDestroy = true;
        }
    }

    //得到我的Rank
    private int getMyRank()
    {
        rank = 0;
        if (rankDic == null)
        {
            rankDic = new Dictionary<int, float>();
        }
        else
        {
            rankDic.Clear();
        }
        if (_rankDic == null)
        {
            _rankDic = new Dictionary<int, float>();
        }
        else
        {
            _rankDic.Clear();
        }

        // Other tanks get +0.5 so that they sort ahead of the player on a tied score. Duplicate
        // IDs keep the first tank's score.
        foreach (var i in tanks.GetEntities())
        {
            if (i.hasScore && !rankDic.ContainsKey(i.iD.ID))
            {
                if (i.iD.ID == MyInfoData.ID)
                {
                    rankDic.Add(i.iD.ID, i.score.score);
                }
                else
                {
                    rankDic.Add(i.iD.ID, i.score.score + 0.5f);
                }
            }
        }

        // Rank counts the sorted entries up to the player. With the player on 3 and others on 3
        // and 2, the others become 3.5 and 2, the order is 3.5, 3, 2, and the rank is 2.
        _rankDic = rankDic.OrderByDescending(p => p.Value).ToDictionary(p => p.Key, o => o.Value);
        foreach (var i in _rankDic)
        {
            rank += 1;
            if (i.Key == MyInfoData.ID)
            {
                break;
            }
        }
        return rank;
    }

    //得到玩家存活的人数
    private int getMyIndex()
    {
        index = 0;
        foreach (var i in tanks.GetEntities())
        {
            if (!i.noHealth.noHealth)
            {
                index += 1;
            }
        }
        return index;
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isGameOver;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.GameOver, GameMatcher.Score));
    }


    /// <summary>
    /// 获得现金
    /// </summary>
    private int getCoin(int killCount, int level)
    {
        // Reward is per-kill coin × kills + level × level bonus. Coin 10, 3 kills, bonus 5 and
        // level 4 give 30 + 20 = 50. The score is passed as the kill count, and the configuration
        // strings must parse as integers.
        return (int.Parse(MyInfoData.getGameOverKillBonusConfigure(killCount).coin) * killCount) +
                    (level * int.Parse(MyInfoData.getGameOverLevelBonusConfigure().a));
    }
}
