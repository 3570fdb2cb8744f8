using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A per-tank skill input.
/// </summary>
[Input]
public class InputSkillComponent : IComponent
{
}
