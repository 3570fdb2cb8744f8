using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Shell damage of a tank.
/// </summary>
[Game]
public class AttackComponent : IComponent
{
    public float attack;
}
