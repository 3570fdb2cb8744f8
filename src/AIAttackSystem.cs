using Entitas;
using UnityEngine;

/// <summary>
/// AI tanks attack while TestCtrl lets them (ai攻击): a living AI tank takes the nearest other
/// living tank within its shoot range; once it has held that target for its delayed-lock time
/// (dLockTime frames, counted down on dLockTick for dLockTarget) it turns its turret to it and holds
/// its fire Down, so InputSystem fires it with the tank's own cooldown. With no target it lets go.
/// </summary>
public class AIAttackSystem : IInitializeSystem, IExecuteSystem
{
    private Contexts ctx;
    private IGroup<GameEntity> aiTanks;
    private IGroup<GameEntity> tanks;

    public AIAttackSystem(Contexts ctx)
    {
        this.ctx = ctx;
    }

    public void Initialize()
    {
        aiTanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Tank, GameMatcher.AIConfigure, GameMatcher.FirePutDown));
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID, GameMatcher.Position));
    }

    public void Execute()
    {
        foreach (var e in aiTanks.GetEntities())
        {
            GameEntity target = null;
            if (TestCtrl.instance != null && TestCtrl.instance.ai攻击 && !e.noHealth.noHealth && e.hasGameObject)
            {
                float nearest = e.shootRange.shootRange;
                foreach (var t in tanks.GetEntities())
                {
                    float distance = Vector3.Distance(e.position.position, t.position.position);
                    if (t != e && !t.noHealth.noHealth && distance <= nearest)
                    {
                        nearest = distance;
                        target = t;
                    }
                }
            }
            var configure = e.aIConfigure;
            if (target == null || target.iD.ID != configure.dLockTarget)
            {
                configure.dLockTarget = target == null ? -1 : target.iD.ID;
                configure.dLockTick = configure.dLockTime;
            }
            if (target == null || configure.dLockTick > 0)
            {
                configure.dLockTick--;
                if (e.firePutDown.putdown == FirePutDownEnum.Down)
                {
                    e.ReplaceFirePutDown(FirePutDownEnum.Up);
                }
                continue;
            }
            Vector3 forward = target.position.position - e.position.position;
            forward.y = 0;
            e.gameObject.gameObject.GetComponent<TankCtrl>().TankTurret.rotation = Quaternion.LookRotation(forward);
            if (e.firePutDown.putdown != FirePutDownEnum.Down)
            {
                e.ReplaceFirePutDown(FirePutDownEnum.Down);
            }
        }
    }
}
