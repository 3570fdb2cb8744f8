using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// AI tuning of one AI tank, from the AI config tables; times are in frames.
/// </summary>
[Game]
public class AIConfigureComponent : IComponent
{
    public int tick;
    public int index;
    public string aiType;
    public float radius;
    public float areaTime;
    public float followAttackTime;
    public float findBloodHealth;
    public float escapeDistance;
    public bool findExp;
    public bool useSkill;
    public float dLockTime;
    public float dLockTick;
    public int dLockTarget;
    public float dEscapeTime;
    public float dEscapeTick;
    public int dEscapeTarget;
    public float dFollowTime;
    public float dFollowTick;
    public int dFollowTarget;
    public float hurt;
    public float battleY;
    public float battleX;
}
