using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Missile crit damage.
/// </summary>
[Game]
public class DaoDanCritComponent : IComponent
{
    public int value;
}
