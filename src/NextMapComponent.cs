using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The map entity.
/// </summary>
[Game]
public class NextMapComponent : IComponent
{
}
