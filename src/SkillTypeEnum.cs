/// <summary>Tank skill; xuliFire is the charged shot.</summary>
public enum SkillTypeEnum
{
    none,
    Charge,
    Shield,
    SpeedUp,
    xuliFire
}
