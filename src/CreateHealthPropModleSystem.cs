/*
 * Places a health prop in the game world when a health input entity is put down. Each Execute
 * reads the cap for the current health model. If fewer flagged entities exist than the cap, it
 * creates one entity at a random position with isOn false and the parsed AddHealth amount.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
/// <summary>
/// 监听有输入的实体、有投放行为
/// 规定：回血预设体最大限度（最大限度可以传入）
/// </summary>
public class CreateHealthPropModleSystem : ReactiveSystem<InputEntity>, IReactiveSystem
{
    /// <summary>
    /// 服务器端合上下文管理器
    /// </summary>
    private Contexts ctx;
    /// <summary>
    /// 回血预设体组
    /// </summary>
    private IGroup<GameEntity> healthProps;
    /// <summary>
    /// 最大使用数量
    /// </summary>
    private int maxCount;

    public CreateHealthPropModleSystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;

        // The group holds every entity flagged IsHealthPropSkill, and its length is the count
        // compared with the cap.
        healthProps = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.IsHealthPropSkill));

    }

    protected override void Execute(List<InputEntity> entities)
    {
        // 获取最大数量
        maxCount = int.Parse(MyInfoData.getPropsModleHealth(GlobalPersistanceData.Instance.healthPropsModle).MaxCount);

        //如果小于最大数量 生成一个实体
        if (maxCount > healthProps.GetEntities().Length)
        {
            //生成一个实体
            GameEntity healthSkill = ctx.game.CreateEntity();

            //标志位
            healthSkill.isIsHealthPropSkill = true;

            //pool
            healthSkill.isPoolManager = true;

            //坐标
            healthSkill.ReplacePosition(RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2, 7));

            //替换组件
            healthSkill.ReplaceHealthPropSkill(false,
               float.Parse(MyInfoData.getPropsModleHealth(GlobalPersistanceData.Instance.healthPropsModle).AddHealth)
               );
        }
    }

    /// <summary>
    /// The trigger needs PutDownOn present, and this check also requires isTrue.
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
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.HealthPropModleInput, InputMatcher.PutDownOn));
    }


}
