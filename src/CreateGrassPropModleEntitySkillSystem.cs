/*
 * Places a grass prop in the game world when a grass input entity is put down. As with the other
 * prop-placing systems, each Execute creates at most one flagged game entity, at a random
 * position. It gets isOn false and a parsed holdOnTime, and only while the number of existing
 * grass props is below the cap.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;

/// <summary>
/// 监听有输入的实体、有投放草坪行为
/// 规定：草炮预设体最大限度
/// 每次持续时间规定
/// </summary>
public class CreateGrassPropModleEntitySkillSystem : ReactiveSystem<InputEntity>, IReactiveSystem
{
    /// <summary>
    /// 服务器端合上下文管理器
    /// </summary>
    private Contexts ctx;
    /// <summary>
    /// 草坪预设体组
    /// </summary>
    private IGroup<GameEntity> grassProps;
    /// <summary>
    /// 最大使用数量
    /// </summary>
    private int maxCount;

    public CreateGrassPropModleEntitySkillSystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;

        grassProps = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.IsGrassPropSkill));

    }

    protected override void Execute(List<InputEntity> entities)
    {
        // 获取最大数量
        if (MainMenuUICtrl.isChristmasModle)
        {
            maxCount = 0;
        }
        else
        {
            // A MaxCount that is not an integer makes int.Parse throw.
            maxCount = int.Parse(MyInfoData.getPropsModleGrass(GlobalPersistanceData.Instance.grassPropsModle).MaxCount);
        }

        //如果小于最大数量 生成一个实体
        if (maxCount > grassProps.GetEntities().Length)
        {
            //生成一个实体
            GameEntity grassSkill = ctx.game.CreateEntity();

            //标志位
            grassSkill.isIsGrassPropSkill = true;

            //pool
            grassSkill.isPoolManager = true;

            //坐标
            grassSkill.ReplacePosition(RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2, 7));

            //替换组件
            grassSkill.ReplaceGrassPropSkill(false,
               float.Parse(MyInfoData.getPropsModleGrass(GlobalPersistanceData.Instance.grassPropsModle).HoldOnTime)
               );
        }
    }

    /// <summary>
    /// Keeps only inputs whose PutDownOn flag is actually true.
    /// </summary>
    protected override bool Filter(InputEntity entity)
    {
        if (entity.putDownOn.isTrue)
        {
            return true;
        }
        return false;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.GrassPropModleInput, InputMatcher.PutDownOn));
    }
}
