using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Flags an entity for removal by the destroy system.
/// </summary>
[Game]
public class DestroyComponent : IComponent
{
}
