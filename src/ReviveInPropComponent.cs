using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Asks the prop UI to offer a revive.
/// </summary>
[Game]
public class ReviveInPropComponent : IComponent
{
}
