/*
 * Spawns the brambles prefab from pool "p" at the Position of each flagged entity. It links the
 * spawned object to the entity and stores it as the entity's GameObject. The collector gathers the
 * entity again whenever its Position is replaced, and Execute spawns for every gathered entity.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using PathologicalGames;
/// <summary>
/// 技能客户端创建荆棘预设体
/// </summary>
public class CreateBramblesPropModleViewSkillSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// 荆棘预设体
    /// </summary>
    private GameObject brambles = Resources.Load<GameObject>("Brambles");

    public CreateBramblesPropModleViewSkillSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            // The prefab is loaded once, when the system is constructed.
            var bramblesTF = PoolManager.Pools["p"].Spawn(brambles, entity.position.position, Quaternion.identity);

            //绑定游戏实体
            bramblesTF.gameObject.LinkEntity(entity);

            //坦克游戏对象
            entity.ReplaceGameObject(bramblesTF.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isIsBramblesPropSkill;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsBramblesPropSkill, GameMatcher.Position));
    }
}
