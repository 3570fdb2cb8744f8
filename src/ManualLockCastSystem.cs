/*
 * Reacts when the manual-lock input entity gains or replaces its lock target, and points the local
 * player's tank at that target. The tank's automatic lock flag is cleared, its manual lock flag is
 * set, and LockFire is replaced with firing on at the target's current position. The target entity
 * comes from ManualLockSystem's raycast.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class ManualLockCastSystem : ReactiveSystem<InputEntity>
{
    readonly InputContext inputctx;
    readonly GameContext gamectx;
    IGroup<GameEntity> tanks;

    public ManualLockCastSystem(Contexts ctx) : base(ctx.input)
    {
        inputctx = ctx.input;
        gamectx = ctx.game;

        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            foreach (var p in tanks.GetEntities())
            {
                if (p.iD.ID == MyInfoData.ID)
                {
                   float dist=UnityEngine.Vector3.Distance(e.isLock.entity.position.position, p.position.position) - 3f;
                    Debug.Log("dist:"+dist+"  shootRange:"+p.shootRange.shootRange);
                       
                       if(p.isTankLock)
                       {
                           p.isTankLock=false;
                       }
                        p.isTankManualLock = true;
                        p.ReplaceLockFire(true, e.isLock.entity.position.position);
                        // Stops after the first tank with the local player's ID.
                        break;
                }
            }            
        }        
    }

    protected override bool Filter(InputEntity entity)
    {
        // Entities whose lock target is null are skipped.
        return (entity.isLock.entity != null);
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.ManualLock,InputMatcher.IsLock));
    }
}
