/*
 * Creates a magnet prop entity when a batch of pressed magnet inputs arrives and fewer magnet
 * props exist than the maxCount configured for MyInfoData.num. The entity is flagged for pooling,
 * placed at a random position and given two configured values: the parsed range as its PropValue
 * and a hold-on time. CreateMagnetViewSystem then attaches the pooled object.
 */
using Entitas;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class CreateMagnetEntitySystem : ReactiveSystem<InputEntity>
{
    private readonly Contexts ctx;

    IGroup<GameEntity> PropMagnet;

    //最大数量
    int maxCount;

    public CreateMagnetEntitySystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        //磁铁道具实体数量
        PropMagnet = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropMagnet));
        //最大数量
        maxCount = int.Parse(MyInfoData.getMagnetConfigure(MyInfoData.num.ToString()).maxCount);
        if (maxCount > PropMagnet.GetEntities().Length)
        {
            GameEntity en = ctx.game.CreateEntity();
            en.isPropMagnet= true;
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
            //添加磁铁道具
            en.ReplacePropValue(int.Parse(MyInfoData.getMagnetConfigure(MyInfoData.num.ToString()).range));
            // The configured time is parsed as a float and scaled by FPSCtrl.FPS, so a time of 5
            // at 30 FPS stores 150. Text that does not parse makes float.Parse throw, and no
            // hold-on time is set.
            en.ReplaceHoldOnTime(float.Parse(MyInfoData.getMagnetConfigure(MyInfoData.num.ToString()).time)*FPSCtrl.FPS);
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.putDownOn.isTrue;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MagnetInput, InputMatcher.PutDownOn));
    }
}
