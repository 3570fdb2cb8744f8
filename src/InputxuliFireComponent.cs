using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Skill input: charged fire.
/// </summary>
[Input]
public class InputxuliFireComponent : IComponent
{
}
