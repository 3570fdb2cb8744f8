/// <summary>Tutorial steps, in this order.</summary>
public enum GuidanceState
{
    Start,
    CreatDestination,
    StartMove,
    OnEatEXP,
    OnUpSkill,
    OnKillAi,
    OnGuidFinish
}
