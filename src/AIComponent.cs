using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Marks an AI-driven tank and its character.
/// </summary>
[Game]
public class AIComponent : IComponent
{
}
