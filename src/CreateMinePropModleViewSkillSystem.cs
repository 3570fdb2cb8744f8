/*
 * Spawns the mine prop prefab from pool "p" at the Position of each IsMinePropSkill entity. It
 * links the object to the entity and stores it as the entity's GameObject.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using PathologicalGames;
/// <summary>
/// 技能客户端创建小地雷预设体
/// </summary>
public class CreateMinePropModleViewSkillSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// 小地雷预设体
    /// </summary>
    private GameObject mine = Resources.Load<GameObject>("Mine");

    public CreateMinePropModleViewSkillSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            // One object is spawned per gathered entity, including repeats after a Position
            // replacement.
            var mineTF = PoolManager.Pools["p"].Spawn(mine, entity.position.position, Quaternion.identity);

            //绑定游戏实体
            mineTF.gameObject.LinkEntity(entity);

            //坦克游戏对象
            entity.ReplaceGameObject(mineTF.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isIsMinePropSkill;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.IsMinePropSkill, GameMatcher.Position));
    }
}
