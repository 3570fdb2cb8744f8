/*
 * Spawns the health prefab from pool "p" at the Position of each IsHealthPropSkill entity. It
 * links the object to the entity and stores it as the entity's GameObject.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;

/// <summary>
/// 技能客户端创建回血预设体
/// </summary>
public class CreateHealthPropModleViewSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// 回血预设体
    /// </summary>
    private GameObject health = Resources.Load<GameObject>("Health");

    public CreateHealthPropModleViewSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            // Every gathered entity spawns a new object, so a Position replacement leads to
            // another spawn.
            var healthTF = PoolManager.Pools["p"].Spawn(health, entity.position.position, Quaternion.identity);

            //绑定游戏实体
            healthTF.gameObject.LinkEntity(entity);

            //坦克游戏对象
            entity.ReplaceGameObject(healthTF.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isIsHealthPropSkill;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsHealthPropSkill, GameMatcher.Position));
    }
}
