using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Radius in which a shell finds a lock target.
/// </summary>
[Game]
public class TankLockAreaComponent : IComponent
{
    public float value;
}
