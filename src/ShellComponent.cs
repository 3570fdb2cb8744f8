using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A shell in flight.
/// </summary>
[Game]
public class ShellComponent : IComponent
{
}
