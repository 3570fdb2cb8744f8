/*
 * Spawns a pooled instance of the magnetProp prefab at each magnet prop entity's position, links
 * it to the entity and stores it as the entity's GameObject.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class CreateMagnetViewSystem : ReactiveSystem<GameEntity> {
     private GameObject magnet = Resources.Load<GameObject>("magnetProp");

     public  CreateMagnetViewSystem(Contexts ctx) : base(ctx.game)
	{
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach(var e in entities)
        {
		    var magnetTF = PoolManager.Pools["p"].Spawn(magnet, e.position.position, Quaternion.identity);
			magnetTF.gameObject.LinkEntity(e);
            e.ReplaceGameObject(magnetTF.gameObject);
        }   
	}

	/// <summary>
	/// Skipping entities that already have a GameObject keeps a re-collected magnet from spawning
	/// twice.
	/// </summary>
	protected override bool Filter(GameEntity entity)
	{
		return  entity.hasPosition && !entity.hasGameObject;
	}
	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.AllOf(GameMatcher.PropMagnet, GameMatcher.Position));
	}
}
