using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Cannon shell level of a tank.
/// </summary>
[Game]
public class Shell_PaoDanLevelComponent : IComponent
{
    public PaoDanLevel level;
}
