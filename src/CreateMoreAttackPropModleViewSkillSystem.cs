/*
 * Spawns the MoreAttack prefab from pool "p" at the Position of each IsMoreAttackPropSkill entity.
 * It links the object to the entity and stores it as the entity's GameObject.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using PathologicalGames;
/// <summary>
/// 技能客户端创建更多攻击球预设体
/// </summary>
public class CreateMoreAttackPropModleViewSkillSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// 更多攻击预设体
    /// </summary>
    private GameObject moreAttack = Resources.Load<GameObject>("MoreAttack");

    public CreateMoreAttackPropModleViewSkillSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            // Each gathered entity spawns one object, including when it is collected again after
            // its Position is replaced.
            var moreAttackTF = PoolManager.Pools["p"].Spawn(moreAttack, entity.position.position, Quaternion.identity);

            //绑定游戏实体
            moreAttackTF.gameObject.LinkEntity(entity);

            //坦克游戏对象
            entity.ReplaceGameObject(moreAttackTF.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isIsMoreAttackPropSkill;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsMoreAttackPropSkill, GameMatcher.Position));
    }


}
