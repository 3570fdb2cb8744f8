/*
 * Spawns the grass prefab from pool "p" for each GrassP entity with a Position. It passes the
 * entity's inGrass.id to GrassCtrl, links the object to the entity and stores it as the
 * GameObject.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;
using PathologicalGames;
/// <summary>
/// 生成草坪客户端预设体
/// </summary>
public class CreateGrassPViewSystem : ReactiveSystem<GameEntity>
{

    /// <summary>
    /// 草坪预设体
    /// </summary>
    private GameObject grass = Resources.Load<GameObject>("GrassPrefab");

    public CreateGrassPViewSystem(Contexts ctx) : base(ctx.game) { }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            var grassPTF = PoolManager.Pools["p"].Spawn(grass, entity.position.position, Quaternion.identity);

            // The entity must also carry InGrass, and the spawned prefab must have a GrassCtrl.
            grassPTF.GetComponent<GrassCtrl>().SetId(entity.inGrass.id);

            //绑定游戏实体
            grassPTF.gameObject.LinkEntity(entity);

            //坦克游戏对象
            entity.ReplaceGameObject(grassPTF.gameObject);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isGrassP;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.GrassP, GameMatcher.Position));
    }
}
