using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Grenade level of a tank.
/// </summary>
[Game]
public class Shell_SanDanLevelComponent : IComponent
{
    public SanDanLevel level;
}
