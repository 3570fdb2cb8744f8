/*
 * Turns each explosion entity that has a prefab path and a position into an effect request for
 * CFXListCtrl, and flags the entity for destruction.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;

/// <summary>
/// 创建爆炸预制体系统类
/// </summary>
public class CreatShellExplosionPrefabSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gamectx;
    /// <summary>
    /// 爆炸预制体
    /// </summary>
    Transform shellExplosion;
    /// <summary>
    /// 特效原型类
    /// </summary>
    CFXObject cfxObj;

    public CreatShellExplosionPrefabSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
        cfxObj = new CFXObject();
    }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
            GameMatcher.ShellExplosion, 
            GameMatcher.Prefab,
            GameMatcher.Position));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            e.isDestroy = true;
            // One CFXObject is created in the constructor and refilled for every entity with the
            // prefab name, the position, the value 2 and the loaded GameObject before being passed
            // on.
            cfxObj.setCFXObject(e.prefab.prefabName, e.position.position, 2, e.gameObject.gameObject);
            CFXListCtrl.instance.addCFX(cfxObj);
        }
    }
}
