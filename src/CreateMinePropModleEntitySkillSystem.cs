/*
 * Places a mine prop when a mine input entity is put down. Each Execute creates at most one game
 * entity flagged IsMinePropSkill, and only while the flagged count is below the configured cap.
 * The entity gets a random Position and a MinePropSkill with isOn false and the parsed count, hold
 * time, r and hurt. The config is looked up again for each parsed value.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
/// <summary>
/// 监听有输入的实体、有投放行为
/// 规定：小地雷预设体最大限度（最大限度可以传入）
/// </summary>
public class CreateMinePropModleEntitySkillSystem : ReactiveSystem<InputEntity>, IReactiveSystem
{
    /// <summary>
    /// 服务器端合上下文管理器
    /// </summary>
    private Contexts ctx;
    /// <summary>
    /// 小地雷预设体组
    /// </summary>
    private IGroup<GameEntity> mineProps;
    /// <summary>
    /// 最大使用数量
    /// </summary>
    private int maxCount;

    public CreateMinePropModleEntitySkillSystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;

        mineProps = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.IsMinePropSkill));

    }

    protected override void Execute(List<InputEntity> entities)
    {
        // 获取最大数量
        maxCount = int.Parse(MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle).MaxCount);

        //如果小于最大数量 生成一个实体
        if (maxCount > mineProps.GetEntities().Length)
        {
            //生成一个实体
            GameEntity mineSkill = ctx.game.CreateEntity();

            //标志位
            mineSkill.isIsMinePropSkill = true;

            //pool
            mineSkill.isPoolManager = true;

            //坐标
            mineSkill.ReplacePosition(RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2, 7));

            //替换组件
            mineSkill.ReplaceMinePropSkill(false,
               int.Parse(MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle).Count),
               float.Parse(MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle).HoldOnTime),
               float.Parse(MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle).r),
               float.Parse(MyInfoData.getPropsModleMine(GlobalPersistanceData.Instance.minePropsModle).hurt)
               );
        }
    }

    /// <summary>
    /// Keeps only inputs whose PutDownOn flag is true.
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
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MinePropModleInput, InputMatcher.PutDownOn));
    }


}
