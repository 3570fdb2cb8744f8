/*
 * Spawns the MinePrefab object from pool "p" for each entity marked Mine that has a Position. It
 * links the object to the entity and stores it as the entity's GameObject.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using PathologicalGames;
/// <summary>
/// 生成地雷客户端预设体
/// </summary>
public class CreateMineViewSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// 地雷预设体
    /// </summary>
    private GameObject mine = Resources.Load<GameObject>("MinePrefab");

    public CreateMineViewSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            // A replaced Position gathers the entity again, and it gets another spawn.
            var mineTF = PoolManager.Pools["p"].Spawn(mine, entity.position.position, Quaternion.identity);

            //绑定游戏实体
            mineTF.gameObject.LinkEntity(entity);

            //坦克游戏对象
            entity.ReplaceGameObject(mineTF.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isMine;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Mine, GameMatcher.Position));
    }
}
