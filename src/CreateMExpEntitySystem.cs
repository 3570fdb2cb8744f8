/*
 * Creates one multiple-experience prop entity per batch of pressed MExp inputs while the count of
 * such props is below the maxCount configured for MyInfoData.num. Each new entity is flagged for
 * pooling and placed at a random position. The bounds are fixed at 300 by 300 in MidLevel mode and
 * taken from GlobalPersistanceData otherwise. The entity's PropValue is the parsed AddExp value,
 * and CreateMExpViewSystem reacts to the new position by spawning its object.
 */
using Entitas;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class CreateMExpEntitySystem : ReactiveSystem<InputEntity>
{
    private readonly Contexts ctx;

    IGroup<GameEntity> PropMExp;

    //最大数量
    int maxCount;

    public CreateMExpEntitySystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        //多倍经验道具实体数量
        PropMExp = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropMExp));
        //最大数量
        maxCount = int.Parse(MyInfoData.getMExpConfigure(MyInfoData.num.ToString()).maxCount);
        if (maxCount > PropMExp.GetEntities().Length)
        {
            GameEntity en = ctx.game.CreateEntity();
            en.isPropMExp= true;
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
            //添加多倍经验道具
            en.ReplacePropValue(int.Parse(MyInfoData.getMExpConfigure(MyInfoData.num.ToString()).AddExp));
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        // Only presses pass; releases are collected but ignored.
        return entity.putDownOn.isTrue;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MExpInput, InputMatcher.PutDownOn));
    }
}
