using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Auto lock on a target is active; shell damage then uses TankLockArea.
/// </summary>
[Game]
public class TankLockComponent : IComponent
{
}
