/*
 * Gives each blood prop entity that gains a position a visual object. The object is spawned from
 * pool "p" using the Blood prefab loaded from Resources and is linked back to the entity.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class CreateBloodViewSystem : ReactiveSystem<GameEntity>
{
    private GameObject blood = Resources.Load<GameObject>("Blood");

    public CreateBloodViewSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            var bloodTF = PoolManager.Pools["p"].Spawn(blood, e.position.position, Quaternion.identity);
            bloodTF.gameObject.LinkEntity(e);
            e.ReplaceGameObject(bloodTF.gameObject);
        }
    }

    /// <summary>
    /// Execute sets GameObject, so this check rejects the entity if a later position change
    /// collects it again, and one prop never gets two spawned objects.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasPosition && !entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.PropBlood, GameMatcher.Position));
    }
}
