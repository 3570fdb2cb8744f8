using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Skill input: charge.
/// </summary>
[Input]
public class InputChargeSkillComponent : IComponent
{
}
