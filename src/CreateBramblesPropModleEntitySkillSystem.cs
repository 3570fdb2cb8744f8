/*
 * Places a brambles prop in the game world when a brambles input entity is put down. Execute runs
 * once per batch of collected input entities and creates at most one game entity, whatever the
 * batch size. It reads the cap and the skill values from the config for the current brambles
 * model. The created entity carries the IsBramblesPropSkill flag and a Position, which is what
 * CreateBramblesPropModleViewSkillSystem waits for to spawn its view.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
/// <summary>
/// 监听有输入的实体、有投放荆棘行为
/// 规定：荆棘预设体最大限度（最大限度可以传入）
/// 每次持续时间规定
/// </summary>
public class CreateBramblesPropModleEntitySkillSystem : ReactiveSystem<InputEntity>, IReactiveSystem
{
    /// <summary>
    /// 服务器端合上下文管理器
    /// </summary>
    private Contexts ctx;
    /// <summary>
    /// 荆棘预设体组
    /// </summary>
    private IGroup<GameEntity> bramblesProps;
    /// <summary>
    /// 最大使用数量
    /// </summary>
    private int maxCount;

    public CreateBramblesPropModleEntitySkillSystem(Contexts ctx) : base(ctx.input)
    {
        this.ctx = ctx;

        // Every entity with the flag counts toward the cap, whether its skill is on or off.
        bramblesProps = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.IsBramblesPropSkill));

    }

    /// <summary>
    /// Example: MaxCount "2" with one placed prop creates a second. With two placed nothing is
    /// created, and "0" never creates any. A non-numeric value makes int.Parse throw.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        // 获取最大数量
        maxCount = int.Parse(MyInfoData.getPropsModleBrambles(GlobalPersistanceData.Instance.bramblesPropsModle).MaxCount);

        //如果小于最大数量 生成一个实体
        if (maxCount > bramblesProps.GetEntities().Length)
        {
            //生成一个实体
            GameEntity bramblesSkill = ctx.game.CreateEntity();

            //标志位
            bramblesSkill.isIsBramblesPropSkill = true;

            //pool
            bramblesSkill.isPoolManager = true;

            //坐标
            bramblesSkill.ReplacePosition(RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2, 7));

            //替换组件
            bramblesSkill.ReplaceBramblesPropSkill(false,
               float.Parse(MyInfoData.getPropsModleBrambles(GlobalPersistanceData.Instance.bramblesPropsModle).HoldOnTime),
               float.Parse(MyInfoData.getPropsModleBrambles(GlobalPersistanceData.Instance.bramblesPropsModle).X),
               float.Parse(MyInfoData.getPropsModleBrambles(GlobalPersistanceData.Instance.bramblesPropsModle).Z)
               );
        }
    }

    /// <summary>
    /// The trigger only needs PutDownOn to be present, so this check also requires its isTrue flag.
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
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.BramblesPropModleInput, InputMatcher.PutDownOn));
    }
}
