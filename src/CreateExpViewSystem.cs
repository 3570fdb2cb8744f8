/*
 * Spawns a pooled Exp prefab instance at the position of each exp prop entity, links it to that
 * entity and records it as the entity's GameObject.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class CreateExpViewSystem : ReactiveSystem<GameEntity> {
     private GameObject exp = Resources.Load<GameObject>("Exp");

     public  CreateExpViewSystem(Contexts ctx) : base(ctx.game)
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach(var e in entities)
        {
		    var expTF = PoolManager.Pools["p"].Spawn(exp, e.position.position, Quaternion.identity);
			expTF.gameObject.LinkEntity(e);
            e.ReplaceGameObject(expTF.gameObject);
        }   
	}

	/// <summary>
	/// Entities that already hold a GameObject are skipped, so a re-collected entity is not spawned
	/// twice.
	/// </summary>
	protected override bool Filter(GameEntity entity)
	{
		return  entity.hasPosition && !entity.hasGameObject;
	}
	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.PropExp, GameMatcher.Position));
	}
}
