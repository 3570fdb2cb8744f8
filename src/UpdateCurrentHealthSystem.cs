/*
 * Applies queued health changes. When UpdateHealth is added or replaced on a tank and its list is
 * not empty, each entry is added to current health in order, capped at Health. The list is then
 * emptied in place.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

public class UpdateCurrentHealthSystem : ReactiveSystem<GameEntity> {

    public UpdateCurrentHealthSystem(Contexts ctx) : base(ctx.game) {
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities)
        {
            foreach (UpdateHealthObject updateHealthObj in e.updateHealth.updateHealthList)
            {
                // Only the upper bound is clamped: current 80, Health 100 and +30 give 100. A
                // negative entry can take health to zero or below, which HealthSystem treats as
                // death.
                if (e.currentHealth.currentHealth + updateHealthObj.health <= e.health.Health)
                {
                    e.ReplaceCurrentHealth(e.currentHealth.currentHealth + updateHealthObj.health);
                }
                else
                {
                    e.ReplaceCurrentHealth(e.health.Health);
                }
		
                // The flag is set once any upLeveltoFull entry has been applied.
                if (updateHealthObj.updateType == UpdateHealthType.upLeveltoFull)
                {
                    e.ReplaceCurrentHealthToFull(true);
                }
            }
            e.updateHealth.updateHealthList.Clear();
        }
    }

    protected override bool Filter(GameEntity entity) {
        return entity.updateHealth.updateHealthList.Count > 0;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.UpdateHealth));
    }

}
