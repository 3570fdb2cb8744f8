/*
 * Reacts when the manual-lock entity gets a ground point (IsLockNull). If the local player's tank
 * is alive and not already lock-firing, it sets LockFire toward that point at height zero.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class ManualLockNullSystem : ReactiveSystem<InputEntity>
{
    readonly InputContext inputctx;
    readonly GameContext gamectx;
    IGroup<GameEntity> tanks;

    public ManualLockNullSystem(Contexts ctx) : base(ctx.input)
    {
        inputctx = ctx.input;
        gamectx = ctx.game; ;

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
                    if (p.hasNoHealth && p.noHealth.noHealth)
                    {
                        // A dead local tank ends the whole batch, not only this entity.
                        return;
                    }
                    // The hit point's y is dropped, so the target lies on the y = 0 plane whatever
                    // the terrain height.
                    Vector3 targetPos = new Vector3(e.isLockNull.targetPos.x,0, e.isLockNull.targetPos.z);
                    float dist = UnityEngine.Vector3.Distance(targetPos, p.position.position);
                  
                        // An active lock-fire is kept, so a ground point never overrides a target
                        // already being fired at.
                        if (!p.lockFire.fire)
                        {
                            p.ReplaceLockFire(true, targetPos);
                        }
                        break;
                    
                }
            }
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        return true;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.ManualLock, InputMatcher.IsLockNull));
    }
}
