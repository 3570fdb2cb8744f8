/*
 * Spawns at most one blood prop entity when a pressed blood input arrives, as long as the cap
 * configured for MyInfoData.num has not been reached. Execute runs once per collected batch, not
 * once per input entity, so several presses gathered together still add only one prop. The new
 * entity gets a random position and a PropValue parsed from the configuration, and
 * CreateBloodViewSystem then gives it a pooled GameObject.
 */
using Entitas;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class CreateBloodEntitySystem : ReactiveSystem<InputEntity>
{
    private readonly Contexts ctx;

    IGroup<GameEntity> bloodGroup;
    //最大数量
    int maxCount;

    public CreateBloodEntitySystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        //血量道具实体数量
        bloodGroup = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropBlood));
        //最大数量
        maxCount = int.Parse(MyInfoData.getBloodConfigure(MyInfoData.num.ToString()).maxCount);
        // The comparison is strict: with maxCount 3 and two props present, one more is created;
        // with three present, none is.
        if (maxCount > bloodGroup.GetEntities().Length)
        {
            GameEntity en = ctx.game.CreateEntity();
            en.isPropBlood = true;
            en.isPoolManager = true;
            if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
            {
                //初始位置
                en.ReplacePosition(RangomPosition.getRandomPosition(300, 300, 2, 7));
            }
            else
            {
                //初始位置
                en.ReplacePosition(RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2, 7));
            }
            //添加增加血量道具
            en.ReplacePropValue(int.Parse(MyInfoData.getBloodConfigure(MyInfoData.num.ToString()).AddBlood));
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.putDownOn.isTrue;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.BloodInput, InputMatcher.PutDownOn));
    }
}
