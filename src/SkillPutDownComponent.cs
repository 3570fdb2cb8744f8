using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// State of a tank's skill input.
/// </summary>
[Game]
public class SkillPutDownComponent : IComponent
{
    public SkillPutDownType skillPutDowntype;
}
