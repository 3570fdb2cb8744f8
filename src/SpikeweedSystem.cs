using System.Collections.Generic;
using Entitas;

/// <summary>
/// A tank that SpikeweedCtrl marks with Spikeweed (on entering raised spikes) takes the spike's
/// hurt once, queued on UpdateHealth the way MineCtrl queues mine damage: none while invincible,
/// scaled by DamDown.
/// </summary>
public class SpikeweedSystem : ReactiveSystem<GameEntity>
{
    public SpikeweedSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            if (e.isInvincible)
                continue;
            List<UpdateHealthObject> updateHealthList;
            if (e.hasUpdateHealth && e.updateHealth.updateHealthList != null)
            {
                updateHealthList = e.updateHealth.updateHealthList;
            }
            else
            {
                updateHealthList = new List<UpdateHealthObject>();
            }
            UpdateHealthObject updateHealthObject = new UpdateHealthObject();
            updateHealthObject.attackID = e.iD.ID;
            // UpdateHealthType has no spike entry; the trap is a hazard of the map like a mine.
            updateHealthObject.updateType = UpdateHealthType.mine;
            if (e.hasDamDown)
            {
                updateHealthObject.health = -e.spikeweed.hurt * e.damDown.value;
            }
            else
            {
                updateHealthObject.health = -e.spikeweed.hurt;
            }
            updateHealthList.Add(updateHealthObject);
            e.ReplaceUpdateHealth(updateHealthList);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // A dead tank takes no more damage, as UpdateHealthSystem rules for hits.
        return entity.hasSpikeweed && entity.hasCurrentHealth && entity.currentHealth.currentHealth > 0;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Spikeweed));
    }
}
