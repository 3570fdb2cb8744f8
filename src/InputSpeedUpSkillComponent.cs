using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Skill input: speed up.
/// </summary>
[Input]
public class InputSpeedUpSkillComponent : IComponent
{
}
