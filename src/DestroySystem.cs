using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// Removes the entities flagged Destroy at the end of each Execute: a pooled view (isPoolManager)
/// goes back to pool "p", any other view is destroyed, then the entity itself.
/// </summary>
public class DestroySystem : ReactiveSystem<GameEntity>
{
    public DestroySystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            // Only the object linked to this entity is its view. Explosion entities hold the
            // loaded prefab asset itself, which must stay.
            if (e.hasGameObject && e.gameObject.gameObject != null && e.gameObject.gameObject.GetEntity() == e)
            {
                if (e.isPoolManager)
                {
                    PoolManager.Pools["p"].Despawn(e.gameObject.gameObject.transform);
                }
                else
                {
                    Object.Destroy(e.gameObject.gameObject);
                }
            }
            e.Destroy();
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isDestroy;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Destroy);
    }
}
