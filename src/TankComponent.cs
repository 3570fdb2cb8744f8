using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank.
/// </summary>
[Game]
public class TankComponent : IComponent
{
}
