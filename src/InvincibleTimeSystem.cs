using Entitas;

/// <summary>
/// Counts an invincible tank's InvincibleTime down by one frame each Execute; at 0 the tank stops
/// being Invincible. The time is replaced every frame so TankCtrl's InvincibleTime listener sees
/// the change of state.
/// </summary>
public class InvincibleTimeSystem : IExecuteSystem
{
    IGroup<GameEntity> tanks;

    public InvincibleTimeSystem(Contexts ctx)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InvincibleTime));
    }

    public void Execute()
    {
        foreach (var e in tanks.GetEntities())
        {
            if (!e.isInvincible)
                continue;
            float time = e.invincibleTime.time - 1;
            if (time <= 0)
            {
                time = 0;
                e.isInvincible = false;
            }
            e.ReplaceInvincibleTime(time);
        }
    }
}
