using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Skill a tank carries.
/// </summary>
[Game]
public class SkillTypeComponent : IComponent
{
    public SkillTypeEnum skill;
}
