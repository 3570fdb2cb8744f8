using System.Collections.Generic;
using Entitas;

/// <summary>
/// A level change gives the tank that level's LevelData row times its skin, as
/// MyInfoData.addTankEntityBasicData does at the start (the speed and attack-speed buffs and the
/// loaded shells stay), and fills its health with an upLeveltoFull entry, which sets
/// CurrentHealthToFull for TankCtrl's level-up sound and effect. A level whose row the tank already
/// has (the start, a revive at the same level) changes nothing, and a dead tank (NoHealth), credited
/// with a kill in the frame it died, waits for its revive.
/// </summary>
public class LevelUpSystem : ReactiveSystem<GameEntity>
{
    public LevelUpSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            MyInfoData.replaceLevelStats(e, e.level.Level - 1, e.extraSpeed.extraSpeed, e.extraSpeed.percent, e.moreAttackSpeed.AttackSpeedBuff);
            List<UpdateHealthObject> list = e.hasUpdateHealth && e.updateHealth.updateHealthList != null ? e.updateHealth.updateHealthList : new List<UpdateHealthObject>();
            list.Add(new UpdateHealthObject { attackID = e.iD.ID, updateType = UpdateHealthType.upLeveltoFull, health = e.health.Health });
            e.ReplaceUpdateHealth(list);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        LogicData d = MyInfoData.getLevelData(entity.level.Level - 1);
        return d != null && entity.hasHealth && !entity.noHealth.noHealth && entity.health.Health != float.Parse(d.Health) * float.Parse(MyInfoData.getTankSkinConfigure(entity.tankSkinID.tankSkinID).Health);
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Level));
    }
}
