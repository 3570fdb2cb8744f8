/*
 * Collects tank entities when they gain or replace a CrownState. For each one that still holds the
 * component at execution, it switches on the value: cases 1, 2 and 3 each just break, and any
 * other value matches no case.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
public class CrownSystem : ReactiveSystem<GameEntity>
{

    GameObject oneCrown, twoCrown, threeCrown;
    public CrownSystem(Contexts context) : base(context.game)
    {

    }
    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            switch (e.crownState.value)
            {
                case 1:
                    {
                        break;
                    }
                case 2:
                    {
                        break;
                    }
                case 3:
                    {
                        break;
                    }
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasCrownState;

    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank,GameMatcher.CrownState));

    }
}
