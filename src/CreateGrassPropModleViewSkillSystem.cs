/*
 * Spawns the grass prefab from pool "p" for each IsGrassPropSkill entity that has a Position. It
 * links the object to the entity and stores it as the entity's GameObject.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using PathologicalGames;
/// <summary>
/// 技能客户端创建草坪预设体
/// </summary>
public class CreateGrassPropModleViewSkillSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// 草坪预设体
    /// </summary>
    private GameObject grass = Resources.Load<GameObject>("Grass");

    public CreateGrassPropModleViewSkillSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            // Each gathered entity spawns a new object, including one collected again after a
            // Position replacement.
            var grassTF = PoolManager.Pools["p"].Spawn(grass, entity.position.position, Quaternion.identity);

            //绑定游戏实体
            grassTF.gameObject.LinkEntity(entity);

            //坦克游戏对象
            entity.ReplaceGameObject(grassTF.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isIsGrassPropSkill;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsGrassPropSkill, GameMatcher.Position));
    }
}
