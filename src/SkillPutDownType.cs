/// <summary>Skill button state; Up is a one-shot signal.</summary>
public enum SkillPutDownType
{
    None,
    Down,
    Up
}
