/*
 * Brings dead AI tanks back. The system collects tanks whose NoHealth is true. Outside MidLevel,
 * an AI tank is destroyed during guidance; otherwise it is rebuilt as a level-1 tank with a random
 * position and AI type, then restored to a reduced level and exp. In MidLevel dead AI tanks stay
 * dead, and non-AI tanks are not touched here.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

public class NoHealthSystem : ReactiveSystem<GameEntity>
{

    public NoHealthSystem(Contexts ctx)
        : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            if (e.isAI && GlobalPersistanceData.CurrentGameMode != GlobalPersistanceData.GameMode.MidLevel)
            {
                //重置AI
                if (!GlobalPersistanceData.isGuidance)
                {
                    rebuildAI(e);
                }
                else
                {
                    e.isDestroy = true;
                }
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // A revive can also replace NoHealth with false, which triggers the collector, so the flag
        // is checked here.
        return entity.hasNoHealth && entity.noHealth.noHealth;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth));
    }

    //重置AI
    private void rebuildAI(GameEntity tank)
    {
        MyLog.DebugLog("重置AI", MyLog.LogColor.blue);
        int _level; int _currentExp;
        // Must run before ReplaceLevel(1) below, because it reads the old level and exp.
        getLevelExp(tank.level.Level, tank.currentExp.value, out _level, out _currentExp);
        LogicData logicData = MyInfoData.getLevelData(0);
        TankSkinConfigure TankSkinConfigure = MyInfoData.getTankSkinConfigure(tank.tankSkinID.tankSkinID);
        // Each stat is the level-0 row value × the skin multiplier. Bag capacity adds the skin's
        // count, while the current bag count uses only the row's. Without a level-0 row this block
        // is skipped and the old stats stay, but the rest of the reset still runs.
        if (logicData != null)
        {
            tank.ReplaceLevel(1);
            tank.ReplaceExp(int.Parse(logicData.Exp));
            tank.ReplaceHealth(float.Parse(logicData.Health) * float.Parse(TankSkinConfigure.Health));
            tank.ReplaceAttack(float.Parse(logicData.Attack) * float.Parse(TankSkinConfigure.Attack));
            tank.ReplaceExtraSpeed(0, float.Parse(logicData.MoveSpeed) * float.Parse(TankSkinConfigure.MoveSpeed), 1);//不是玩家，初始化时没有额外加值 0+1
            tank.ReplaceMoreAttackSpeed(float.Parse(logicData.AttackSpeed) * float.Parse(TankSkinConfigure.AttackSpeed), 0);
            tank.ReplaceShootRange(float.Parse(logicData.ShootRange) * float.Parse(TankSkinConfigure.ShootRange));
            tank.ReplaceShellSpeed(float.Parse(logicData.ShellSpeed) * float.Parse(TankSkinConfigure.ShellSpeed));
            tank.ReplaceBagCount(int.Parse(logicData.BagCount) + int.Parse(TankSkinConfigure.BagCount));
            tank.ReplaceCurrentBagCount(int.Parse(logicData.BagCount));
            tank.ReplaceCrit(float.Parse(logicData.Crit) * float.Parse(TankSkinConfigure.Crit));
            tank.ReplaceAttenuationCoefficient(float.Parse(logicData.AttenuationCoefficient) * float.Parse(TankSkinConfigure.AttenuationCoefficient));
            tank.ReplaceAttackRange(float.Parse(logicData.AttackRange) * float.Parse(TankSkinConfigure.AttackRange));
            tank.ReplaceThrough(bool.Parse(logicData.Through));//穿透弹药
            tank.ReplaceElastic(bool.Parse(logicData.Elastic));//弹性弹药
        }
        if (tank.iD.ID == MyInfoData.ID)
        {
            // The player's invincibility is the configured time × FPS, and other tanks get a flat
            // 60 on the same scale.
            tank.ReplaceInvincibleTime(float.Parse(MyInfoData.getInvincibleConfigure().time) * FPSCtrl.FPS);
        }
        else
        {
            tank.ReplaceInvincibleTime(60f);
        }
        tank.isInvincible = true;

        tank.ReplaceShellType(ShellTypeEnum.PaoDan);
        tank.ReplaceBagCountCD(float.Parse(MyInfoData.getReLoadConfigure(1).time));
        tank.ReplaceScale(Vector3.one);
        tank.ReplaceTankLockTimer(float.Parse(MyInfoData.getLockCDConfigure(1).lockCD));
        tank.ReplaceSkillType(SkillTypeEnum.none);
        tank.ReplaceSkillPutDown(SkillPutDownType.None);
        tank.ReplaceFirePutDown(FirePutDownEnum.none);
        tank.ReplaceTankCanFire(true);
        tank.ReplaceNoHealth(false);
        // The position is written to the move object's transform, the AI target and the Position
        // component so all three agree.
        Vector3 _randomPos = RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5);
        tank.characterMove.value.gameObject.gameObject.transform.position = _randomPos;
        tank.aITarget.targetT.position = _randomPos;
        tank.ReplacePosition(_randomPos);
        string _aiType = string.Empty;
        // One AI type is drawn from the '|'-separated list. "a|b|c" gives Random.Range(0, 3), an
        // index from 0 to 2, because the integer overload excludes its maximum.
        string[] _aiTypes = TankInitCtrl.aIInitConfigure.aiUpdateConfig.Split('|');
        int _randomValue = Random.Range(0, _aiTypes.Length);
        _aiType = _aiTypes[_randomValue];
        // Every configuration lookup uses the drawn type, and the time values are scaled by FPS.
        tank.ReplaceAIConfigure(tank.aIConfigure.tick, 1, _aiType, float.Parse(MyInfoData.getAIAreaConfigure(_aiType).Radius), 0,
                                                    float.Parse(MyInfoData.getAIFollowAttackConfigure(_aiType).time)* FPSCtrl.FPS, float.Parse(MyInfoData.getAIFindBlood(_aiType).health),
                                                    float.Parse(MyInfoData.getAIEscapeConfigure(_aiType).distance), bool.Parse(MyInfoData.getAIInfoConfigure(_aiType).findExp),bool.Parse(MyInfoData.getAIInfoConfigure(_aiType).useSkill),
                                                    float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(_aiType).dLockTime)* FPSCtrl.FPS,float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(_aiType).dLockTime)* FPSCtrl.FPS,-1,
                                                    float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(_aiType).dEscapeTime)* FPSCtrl.FPS,float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(_aiType).dEscapeTime)* FPSCtrl.FPS,-1,
                                                    float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(_aiType).dFollowTime)* FPSCtrl.FPS,float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(_aiType).dFollowTime)* FPSCtrl.FPS,-1,
                                                    float.Parse(MyInfoData.getAIHurtConfigure(_aiType).value), float.Parse(MyInfoData.getAIBattleConfigure(_aiType).Y), float.Parse(MyInfoData.getAIBattleConfigure(_aiType).X));
        // The level is restored to the carried value; LevelUpSystem then gives the tank that level's stats.
        tank.ReplaceLevel(_level);
        tank.ReplaceCurrentExp(_currentExp);
        // The respawn health is the full level-0 Health set above, skin multiplier included.
        tank.ReplaceCurrentHealth(tank.health.Health);
    }

    /// <summary>
    /// Turns a level and exp into 75% of the tank's total exp, then rebuilds a level from that.
    /// Thresholds start at 100 and grow by each row's Exp; the total is the passed thresholds plus
    /// current exp. At level 3 with row Exp 50 and 50 and current 40, the thresholds are 150 and
    /// 200 and the total is 390. 75% gives 292, which pays 150 for level 2 and leaves 142, short of
    /// 200, so the result is level 2 with 142.
    /// </summary>
    private void getLevelExp(int level, int exp, out int _level, out int _exp)
    {
        _level = 1;
        _exp = 0;
        int lastLevelExp = 100;
        for (int i = 1; i < level; i++)
        {
            LogicData logicData = MyInfoData.getLevelData(i);
            lastLevelExp = lastLevelExp + int.Parse(logicData.Exp);
            _exp = _exp + lastLevelExp;
        }
        _exp = _exp + exp;
        // The result is truncated after scaling. At level 1 neither loop runs, and the result is
        // level 1 with 75% of the current exp.
        _exp = (int)(_exp * 0.75f);
        lastLevelExp = 100;
        for (int i = 1; i < level; i++)
        {
            LogicData logicData = MyInfoData.getLevelData(i);
            lastLevelExp = lastLevelExp + int.Parse(logicData.Exp);
            // The loop stops at the old level, so the result never exceeds it.
            if (_exp >= lastLevelExp)
            {
                _level = _level + 1;
                _exp = _exp - lastLevelExp;
            }
            else
            {
                break;
            }
        }
    }
}
