using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Crit chance in % on a tank; crit damage on a hit entity.
/// </summary>
[Game]
public class CritComponent : IComponent
{
    public float crit;
}
