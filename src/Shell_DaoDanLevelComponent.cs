using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Missile level of a tank.
/// </summary>
[Game]
public class Shell_DaoDanLevelComponent : IComponent
{
    public DaoDanLevel level;
}
