/*
 * Recomputes a tank's move speed when a tank gains extra-speed data, as (extraSpeed + levelSpeed)
 * × percent, so 1, 5 and 0.5 give (1 + 5) × 0.5 = 3. Filter drops entities no longer tagged Tank.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
public class AddSpeedSystem : ReactiveSystem<GameEntity> {
    public AddSpeedSystem(Contexts ctx) : base(ctx.game) {

    }
    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity e in entities)
        {
            e.ReplaceMoveSpeed((e.extraSpeed.extraSpeed + e.extraSpeed.levelSpeed) * e.extraSpeed.percent);
        }
    }

    protected override bool Filter(GameEntity entity) {
        return entity.isTank;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.ExtraSpeed));

    }
}
