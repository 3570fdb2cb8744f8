using Entitas;

/// <summary>
/// Counts a revived tank's Revive buff down by one frame each Execute (GameCtrl.revive gives it the
/// buff's holdOnTime in frames); at 0 the buff is removed, which takes TankCtrl's buff visual off.
/// </summary>
public class ReviveTimeSystem : IExecuteSystem
{
    IGroup<GameEntity> tanks;

    public ReviveTimeSystem(Contexts ctx)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Revive));
    }

    public void Execute()
    {
        foreach (var e in tanks.GetEntities())
        {
            e.revive.cdTick--;
            if (e.revive.cdTick <= 0)
                e.RemoveRevive();
        }
    }
}
