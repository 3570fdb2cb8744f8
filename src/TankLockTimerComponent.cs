using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Cool-down of a tank's auto lock.
/// </summary>
[Game]
public class TankLockTimerComponent : IComponent
{
    public float time;
}
