using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Skill input: shield.
/// </summary>
[Input]
public class InputShieldSkillComponent : IComponent
{
}
