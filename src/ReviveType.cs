/// <summary>How the player revives.</summary>
public enum ReviveType
{
    none,
    normal,
    clickNotDone
}
