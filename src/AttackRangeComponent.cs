using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Damage radius around a hit or explosion.
/// </summary>
[Game]
public class AttackRangeComponent : IComponent
{
    public float attackRange;
}
