using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Seconds between two shots of a tank.
/// </summary>
[Game]
public class AttackSpeedComponent : IComponent
{
    public float attackSpeed;
}
