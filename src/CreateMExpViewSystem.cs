/*
 * Spawns a pooled MExp prefab instance for each multiple-experience prop entity that gains a
 * position, links the object to the entity and stores it as the entity's GameObject.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class CreateMExpViewSystem : ReactiveSystem<GameEntity>
{
    private GameObject mExp = Resources.Load<GameObject>("MExp");

    public CreateMExpViewSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            var mExpTF = PoolManager.Pools["p"].Spawn(mExp, e.position.position, Quaternion.identity);
            mExpTF.gameObject.LinkEntity(e);
            e.ReplaceGameObject(mExpTF.gameObject);
        }
    }

    /// <summary>
    /// The GameObject check keeps a re-collected entity from receiving a second pooled object.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasPosition && !entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.PropMExp, GameMatcher.Position));
    }
}
