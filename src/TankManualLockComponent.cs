using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank aims at a tapped target.
/// </summary>
[Game]
public class TankManualLockComponent : IComponent
{
}
