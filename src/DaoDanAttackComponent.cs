using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Missile damage in the outer radius.
/// </summary>
[Game]
public class DaoDanAttackComponent : IComponent
{
    public float value;
}
