using Entitas;
using UnityEngine;

/// <summary>
/// Moves every live shell ShellSpeed units a second along its rotation, one step a frame, and
/// flags it Destroy when its range (ShootRange, what is left of it) runs out.
/// </summary>
public class ShellMoveSystem : IExecuteSystem
{
    IGroup<GameEntity> shells;

    public ShellMoveSystem(Contexts ctx)
    {
        shells = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.Position, GameMatcher.Rotation, GameMatcher.ShootRange, GameMatcher.ShellSpeed));
    }

    public void Execute()
    {
        foreach (var e in shells.GetEntities())
        {
            if (e.isDestroy)
                continue;
            // The step is speed over FPSCtrl.FPS, the same fixed step JoystickMoveSystem uses.
            float step = Mathf.Min(e.shellSpeed.speed / FPSCtrl.FPS, e.shootRange.shootRange);
            e.ReplaceShootRange(e.shootRange.shootRange - step);
            e.ReplacePosition(e.position.position + e.rotation.rotation * Vector3.forward * step);
            if (e.shootRange.shootRange <= 0)
            {
                e.isDestroy = true;
            }
        }
    }
}
