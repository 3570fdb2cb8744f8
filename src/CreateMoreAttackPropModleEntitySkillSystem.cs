/*
 * Places a more-attack prop when its input entity is put down. Each Execute creates at most one
 * game entity flagged IsMoreAttackPropSkill, only while fewer than the configured cap exist. The
 * entity gets a random Position and a MoreAttackPropSkill with isOn false plus the parsed hold
 * time and AttackSpeed.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
/// <summary>
/// 监听有输入的实体、有投放更多攻击实体行为
/// 规定：更多攻击预设体最大限度（最大限度可以传入）
/// 存活时间
/// </summary>
public class CreateMoreAttackPropModleEntitySkillSystem : ReactiveSystem<InputEntity>, IReactiveSystem
{
    /// <summary>
    /// 服务器端合上下文管理器
    /// </summary>
    private Contexts ctx;
    /// <summary>
    /// 更多攻击预设体组
    /// </summary>
    private IGroup<GameEntity> moreAttackProps;
    /// <summary>
    /// 最大使用数量
    /// </summary>
    private int maxCount;

    public CreateMoreAttackPropModleEntitySkillSystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;

        moreAttackProps = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.IsMoreAttackPropSkill));

    }

    protected override void Execute(List<InputEntity> entities)
    {
        // 获取最大数量
        maxCount = int.Parse(MyInfoData.getPropsModleMoreAttack(GlobalPersistanceData.Instance.MoreAttackPropsModle).MaxCount);

        //如果小于最大数量 生成一个实体
        if (maxCount > moreAttackProps.GetEntities().Length)
        {
            //生成一个实体
            GameEntity moreAttackSkill = ctx.game.CreateEntity();

            //标志位
            moreAttackSkill.isIsMoreAttackPropSkill = true;

            //pool
            moreAttackSkill.isPoolManager = true;

            //坐标
            moreAttackSkill.ReplacePosition(RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2, 7));

            //替换组件
            moreAttackSkill.ReplaceMoreAttackPropSkill(false,
               float.Parse(MyInfoData.getPropsModleMoreAttack(GlobalPersistanceData.Instance.MoreAttackPropsModle).HoldOnTime),
               float.Parse(MyInfoData.getPropsModleMoreAttack(GlobalPersistanceData.Instance.MoreAttackPropsModle).AttackSpeed)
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
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.MoreAttackPropModleInput, InputMatcher.PutDownOn));
    }


}
